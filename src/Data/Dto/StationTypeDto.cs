/*
 * A station type with code, name and status.
 */
namespace WaterResource.Data.Dto
{
    public class StationTypeDto
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool Status { get; set; }
    }
}
