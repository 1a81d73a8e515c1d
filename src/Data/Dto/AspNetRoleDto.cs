/*
 * A role row of the AspNetRoles table, keyed by its string Id.
 */
namespace WaterResource.Data.Dto
{
    public class AspNetRoleDto
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
