/*
 * A basin row; BasinService clears Description unless details are requested.
 */
namespace WaterResource.Data.Dto
{
    public class BasinDto
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Status { get; set; }
    }
}
