/*
 * Pages and edits roles in the AspNetRoles table.
 */
namespace WaterResource.Service
{
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class RoleManService : Repository<AspNetRoleDto>
    {
        public RoleManService() : base("AspNetRoles")
        {
            // AspNetRoleDto has no Code, so keyword search checks only Name.
            KeywordColumns = new[] { "Name" };
        }

        public PageResponseDto<AspNetRoleDto> GetAll(string Keyword, int PageIndex, int PageSize)
        {
            return GetPage(new { Keyword }, PageIndex, PageSize);
        }
    }
}
