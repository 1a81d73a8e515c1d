/*
 * Pages dashboards by keyword and lists the dashboard grants held by one user or role, found by
 * name, within one portal or all.
 */
namespace WaterResource.Service
{
    using System.Collections.Generic;
    using System.Linq;
    using Dapper;
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class DashboardService : Repository<DashboardDto>
    {
        public PageResponseDto<DashboardDto> GetAll(string Keyword, int PageIndex, int PageSize)
        {
            return GetPage(new { Keyword }, PageIndex, PageSize);
        }

        public List<UserDashboardDto> GetAllForUser(int PortalId, string UserName)
        {
            using (var db = Open())
            {
                // Joins AspNetUsers so callers pass a user name rather than an id; PortalId 0
                // skips the portal test, and rows come ordered by DashboardId.
                return db.Query<UserDashboardDto>("SELECT x.* FROM UserDashboard x JOIN Dashboard d ON d.Id = x.DashboardId JOIN AspNetUsers u ON u.Id = x.UserId"
                    + " WHERE (@PortalId = 0 OR d.PortalId = @PortalId) AND u.UserName = @UserName ORDER BY x.DashboardId", new { PortalId, UserName }).ToList();
            }
        }

        public List<RoleDashboardDto> GetAllForRole(int PortalId, string RoleName)
        {
            using (var db = Open())
            {
                // Works like GetAllForUser, but matches the role's Name in AspNetRoles.
                return db.Query<RoleDashboardDto>("SELECT x.* FROM RoleDashboard x JOIN Dashboard d ON d.Id = x.DashboardId JOIN AspNetRoles r ON r.Id = x.RoleId"
                    + " WHERE (@PortalId = 0 OR d.PortalId = @PortalId) AND r.Name = @RoleName ORDER BY x.DashboardId", new { PortalId, RoleName }).ToList();
            }
        }
    }
}
