/*
 * Reads and writes user-role links in AspNetUserRoles, keyed on UserId and RoleId together.
 */
namespace WaterResource.Service
{
    using System.Collections.Generic;
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class AspNetUserRoleService : Repository<AspNetUserRoleDto>
    {
        public AspNetUserRoleService() : base("AspNetUserRoles", "UserId", "RoleId")
        {
        }

        public List<AspNetUserRoleDto> GetAll(string UserId, string RoleId)
        {
            // Page size 0 returns all rows; null or empty ids don't filter.
            return GetPage(new { UserId, RoleId }, 0, 0, order: "UserId, RoleId").Items;
        }
    }
}
