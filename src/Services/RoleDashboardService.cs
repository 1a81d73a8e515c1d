/*
 * Lists and looks up role-dashboard grants in table RoleDashboard, keyed on RoleId and DashboardId
 * together.
 */
namespace WaterResource.Service
{
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class RoleDashboardService : Repository<RoleDashboardDto>
    {
        /// <summary>
        /// Both keys must match for Find and Remove to hit a row.
        /// </summary>
        public RoleDashboardService() : base(null, "RoleId", "DashboardId")
        {
        }

        public PageResponseDto<RoleDashboardDto> GetAll()
        {
            return GetPage(new { }, 0, 0, order: "RoleId, DashboardId");
        }

        public RoleDashboardDto GetById(string RoleId, int DashboardId)
        {
            return Find(new { RoleId, DashboardId });
        }
    }
}
