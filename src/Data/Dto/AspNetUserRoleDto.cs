/*
 * Links one user to one role; AspNetUserRoleService keys rows on both Ids.
 */
namespace WaterResource.Data.Dto
{
    public class AspNetUserRoleDto
    {
        public string UserId { get; set; }
        public string RoleId { get; set; }
    }
}
