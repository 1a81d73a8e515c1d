/*
 * Grants a dashboard to a role; keyed on both ids together.
 */
namespace WaterResource.Data.Dto
{
    public class RoleDashboardDto
    {
        public string RoleId { get; set; }
        public int DashboardId { get; set; }
    }
}
