/*
 * Grants one dashboard to one user, as DashboardService reads them.
 */
namespace WaterResource.Data.Dto
{
    public class UserDashboardDto
    {
        public string UserId { get; set; }
        public int DashboardId { get; set; }
    }
}
