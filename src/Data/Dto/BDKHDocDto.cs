/*
 * A document row with type and status; FileName holds its one uploaded file's name.
 */
namespace WaterResource.Data.Dto
{
    public class BDKHDocDto
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int TypeId { get; set; }
        public bool Status { get; set; }
        public string FileName { get; set; }
    }
}
