/*
 * A department row with code and name, searched by keyword.
 */
namespace WaterResource.Data.Dto
{
    public class DepartmentDto
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
