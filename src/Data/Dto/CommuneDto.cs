/*
 * A commune row of table Commune, tied to its district by DistrictId.
 */
namespace WaterResource.Data.Dto
{
    public class CommuneDto
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int DistrictId { get; set; }
    }
}
