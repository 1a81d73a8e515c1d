/*
 * A dashboard row, grouped by PortalId for the per-portal lookups.
 */
namespace WaterResource.Data.Dto
{
    public class DashboardDto
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int PortalId { get; set; }
    }
}
