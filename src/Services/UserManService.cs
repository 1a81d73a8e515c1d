/*
 * Pages the AspNetUsers table with UserName, Email and FullName as keyword columns, and reads one
 * user's Id, names and Email.
 */
namespace WaterResource.Service
{
    using Dapper;
    using WaterResource.Data;
    using WaterResource.Data.Dto;

    public class UserManService : Repository<AspNetUserDto>
    {
        public UserManService() : base("AspNetUsers")
        {
            KeywordColumns = new[] { "UserName", "Email", "FullName" };
        }

        public PageResponseDto<AspNetUserDto> GetAll(string RoleId, bool IsApproved, string Keyword, int PageIndex, int PageSize)
        {
            // A null or empty RoleId makes the role condition hold for every user; any other
            // RoleId keeps only the users that hold that role in AspNetUserRoles.
            return GetPage(new { RoleId, IsApproved, Keyword }, PageIndex, PageSize,
                "(coalesce(@RoleId, '') = '' OR Id IN (SELECT UserId FROM AspNetUserRoles WHERE RoleId = @RoleId))");
        }

        public UserInfoDto GetUserInfoById(string Id)
        {
            using (var db = Open())
            {
                return db.QueryFirstOrDefault<UserInfoDto>("SELECT Id, UserName, Email, FullName FROM AspNetUsers WHERE Id = @Id", new { Id });
            }
        }
    }
}
