/*
 * A district row, tied to its province through ProvinceId.
 */
namespace WaterResource.Data.Dto
{
    public class DistrictDto
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int ProvinceId { get; set; }
    }
}
