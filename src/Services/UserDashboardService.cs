/*
 * Holds the links between users and dashboards. GetById finds one link by its UserId and
 * DashboardId pair, and GetAll asks the Repository for page 0 of size 0 with no filter, sorted by
 * user then dashboard.
 */
namespace WaterResource.Service
{
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class UserDashboardService : Repository<UserDashboardDto>
    {
        public UserDashboardService() : base(null, "UserId", "DashboardId")
        {
        }

        public PageResponseDto<UserDashboardDto> GetAll()
        {
            return GetPage(new { }, 0, 0, order: "UserId, DashboardId");
        }

        /// <summary><paramref name="RoleId"/> carries the Id of the user, as UserDashboardController names it.</summary>
        public UserDashboardDto GetById(string RoleId, int DashboardId)
        {
            return Find(new { UserId = RoleId, DashboardId });
        }
    }
}
