/*
 * Drives the site's Web API in memory through Site, signing in with Basic credentials. Users,
 * roles, stations and dashboards are named with Site.Unique, so each run finds its own rows among
 * earlier ones. Site.Post signs in as the admin unless told otherwise, and Site.Get sends no
 * credentials. Refusals are checked through status codes, and success through the "OK", "SUCCESS"
 * or "FAIL" strings the endpoints return.
 */
namespace HydroMeteorology.Web.Tests
{
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using Newtonsoft.Json.Linq;
    using WaterResource.Data.Dto;
    using Xunit;

    public class UserTests
    {
        /// <summary>
        /// Creates the user as the admin, then looks it up by name to get its id. Single fails if
        /// the keyword matches no user or more than one. A new user must be listed under
        /// IsApproved=false.
        /// </summary>
        private static string CreateUser(string name, string password = "secret1")
        {
            Assert.Equal("OK", Site.Post<string>("UserMan/create", new UserInfoDto { UserName = name, Password = password, Email = name + "@kttv.vn", FullName = "Người dùng " + name }));
            return Site.Get<PageResponseDto<AspNetUserDto>>($"UserMan/list?RoleId=&IsApproved=false&Keyword={name}&PageIndex=1&PageSize=0", Site.Admin).Items.Single().Id;
        }

        /// <summary>
        /// Returns only the status code. A refused call has no body that could be read as the
        /// endpoint's result type.
        /// </summary>
        private static HttpStatusCode Status(string url, object body, string user)
        {
            return Site.Send(HttpMethod.Post, url, body, user).StatusCode;
        }

        [Fact]
        public void SignInLetsUsersOfTheRightRoleThrough()
        {
            var name = Site.Unique();
            var id = CreateUser(name);
            var station = new StationDto { Code = name, Name = name };
            // With no credentials or a wrong password the call is refused, but the new user's real
            // password gets through. Station/save therefore needs a signed-in user, not an admin.
            Assert.Equal(HttpStatusCode.Unauthorized, Status("Station/save", station, null));
            Assert.Equal(HttpStatusCode.Unauthorized, Status("Station/save", station, name + ":wrong1"));
            Assert.Equal(name, Site.Post<StationDto>("Station/save", station, name + ":secret1").Code);

            // One anonymous object carries the fields that every listed endpoint reads. Each
            // endpoint must refuse the ordinary user, while the admin, Post's default, gets "OK"
            // from Province/save.
            var admin = new { UserId = id, RoleId = "admin-role", Code = name, Name = name };
            foreach (var url in new[] { "Province/save", "Basin/delete", "TypeOfConstruction/delete", "RoleMan/save", "UserRole/save", "UserMan/save", "UserMan/delete" })
            {
                Assert.Equal(HttpStatusCode.Unauthorized, Status(url, admin, name + ":secret1"));
            }
            Assert.Equal("OK", Site.Post<string>("Province/save", admin));
        }

        [Fact]
        public void CreateRefusesATakenNameOrAShortPassword()
        {
            var name = Site.Unique();
            CreateUser(name);
            // A taken name fails even with a valid password. A five-character password fails,
            // while CreateUser's seven-character "secret1" succeeds.
            Assert.Equal("FAIL", Site.Post<string>("UserMan/create", new UserInfoDto { UserName = name, Password = "secret2" }));
            Assert.Equal("FAIL", Site.Post<string>("UserMan/create", new UserInfoDto { UserName = Site.Unique(), Password = "12345" }));
        }

        [Fact]
        public void ChangePasswordNeedsAMatchingConfirmation()
        {
            var name = Site.Unique();
            var id = CreateUser(name);
            var other = CreateUser(Site.Unique());
            // Mismatched confirmation fails. The admin may set any user's password, but the user
            // signed in with "secret2" may change only their own.
            Assert.Equal("FAIL", Site.Post<string>("UserMan/changepassword", new UserInfoDto { Id = id, NewPassword = "secret2", ConfirmNewPassword = "secret3" }));
            Assert.Equal("SUCCESS", Site.Post<string>("UserMan/changepassword", new UserInfoDto { Id = id, NewPassword = "secret2", ConfirmNewPassword = "secret2" }));
            Assert.Equal("FAIL", Site.Post<string>("UserMan/changepassword", new UserInfoDto { Id = other, NewPassword = "secret3", ConfirmNewPassword = "secret3" }, name + ":secret2"));
            Assert.Equal("SUCCESS", Site.Post<string>("UserMan/changepassword", new UserInfoDto { Id = id, NewPassword = "secret3", ConfirmNewPassword = "secret3" }, name + ":secret2"));
            var station = new StationDto { Code = name, Name = name };
            // Once the password has changed, the old one no longer signs in and the new one does.
            Assert.Equal(HttpStatusCode.Unauthorized, Status("Station/save", station, name + ":secret2"));
            Assert.Equal(HttpStatusCode.OK, Status("Station/save", station, name + ":secret3"));
        }

        [Fact]
        public void SaveUserInfoNeedsABody()
        {
            // Both controllers accept an empty DTO from an anonymous caller and return "FAIL" only
            // when the body is missing entirely.
            Assert.Equal("OK", Site.Post<string>("UserInfo/saveuserinfo", new UserInfoDto(), null));
            Assert.Equal("OK", Site.Post<string>("UserMan/saveuserinfo", new UserInfoDto(), null));
            Assert.Equal("FAIL", Site.Post<string>("UserInfo/saveuserinfo", null, null));
            Assert.Equal("FAIL", Site.Post<string>("UserMan/saveuserinfo", null, null));
        }

        [Fact]
        public void UsersAndTheirRolesAreListedSavedAndDeleted()
        {
            var name = Site.Unique();
            var id = CreateUser(name);
            // Reading a user's info anonymously is refused, while the admin sees the full name
            // that CreateUser set.
            Assert.Equal(HttpStatusCode.Unauthorized, Site.Send(HttpMethod.Get, $"UserMan/getuserinfobyid?Id={id}").StatusCode);
            Assert.Equal("Người dùng " + name, Site.Get<UserInfoDto>($"UserMan/getuserinfobyid?Id={id}", Site.Admin).FullName);

            Assert.Equal("OK", Site.Post<string>("UserRole/save", new AspNetUserRoleDto { UserId = id, RoleId = "admin-role" }));
            // Giving the same role to the same user a second time fails.
            Assert.Equal("FAIL", Site.Post<string>("UserRole/save", new AspNetUserRoleDto { UserId = id, RoleId = "admin-role" }));
            Assert.Single(Site.Get<AspNetUserRoleDto[]>($"UserRole/list?UserId={id}&RoleId="));
            Assert.Equal(name, Site.Get<PageResponseDto<AspNetUserDto>>($"UserMan/list?RoleId=admin-role&IsApproved=false&Keyword={name}&PageIndex=1&PageSize=0", Site.Admin).Items.Single().UserName);

            var user = Site.Get<AspNetUserDto>($"UserMan/getbyid?Id={id}", Site.Admin);
            user.IsApproved = true;
            Assert.Equal("OK", Site.Post<string>("UserMan/save", user));
            // After approval, the user is listed under IsApproved=true. The keyword "{name}@KTTV"
            // matches the lower-case e-mail, so the search ignores case.
            Assert.Single(Site.Get<PageResponseDto<AspNetUserDto>>($"UserMan/list?RoleId=&IsApproved=true&Keyword={name}@KTTV&PageIndex=1&PageSize=0", Site.Admin).Items);

            // Removing a role needs credentials. After the admin removes it, the user's list for
            // that role is empty. Once the user is deleted, getbyid returns null.
            Assert.Equal(HttpStatusCode.Unauthorized, Status("UserRole/delete", new AspNetUserRoleDto { UserId = id, RoleId = "admin-role" }, null));
            Assert.Equal("OK", Site.Post<string>("UserRole/delete", new AspNetUserRoleDto { UserId = id, RoleId = "admin-role" }));
            Assert.Empty(Site.Get<AspNetUserRoleDto[]>($"UserRole/list?UserId={id}&RoleId=admin-role"));
            Assert.Equal("OK", Site.Post<string>("UserMan/delete", user));
            Assert.Null(Site.Get<AspNetUserDto>($"UserMan/getbyid?Id={id}", Site.Admin));
        }

        [Fact]
        public void DashboardsAreGivenToRolesAndUsersOfAPortal()
        {
            var name = Site.Unique();
            Assert.Equal("OK", Site.Post<string>("RoleMan/save", new AspNetRoleDto { Name = name }));
            // The role is found with a lower-cased keyword. The result of Dashboard/save is not
            // checked; the Single lookup that follows confirms the dashboard exists.
            var role = Site.Get<PageResponseDto<AspNetRoleDto>>($"RoleMan/list?Keyword={name.ToLower()}&PageIndex=1&PageSize=0").Items.Single();
            Assert.Equal(name, Site.Get<AspNetRoleDto>($"RoleMan/getbyid?Id={role.Id}").Name);
            Site.Post<string>("Dashboard/save", new DashboardDto { Code = name, Name = name, PortalId = 7 });
            var dashboard = Site.Get<PageResponseDto<DashboardDto>>($"Dashboard/list?Keyword={name}&PageIndex=1&PageSize=0").Items.Single();

            var roleDashboard = new RoleDashboardDto { RoleId = role.Id, DashboardId = dashboard.Id };
            Assert.Equal("OK", Site.Post<string>("RoleDashboard/save", roleDashboard));
            Assert.Equal(dashboard.Id, Site.Get<RoleDashboardDto>($"RoleDashboard/getbyid?RoleId={role.Id}&DashboardId={dashboard.Id}").DashboardId);
            Assert.Contains(Site.Get<PageResponseDto<RoleDashboardDto>>("RoleDashboard/list").Items, r => r.RoleId == role.Id);
            // listforrole filters by portal: the dashboard was saved under portal 7, so portal 8
            // returns nothing.
            Assert.Single(Site.Get<RoleDashboardDto[]>($"Dashboard/listforrole?PortalId=7&RoleName={name}"));
            Assert.Empty(Site.Get<RoleDashboardDto[]>($"Dashboard/listforrole?PortalId=8&RoleName={name}"));
            Assert.Equal("OK", Site.Post<string>("RoleDashboard/delete", roleDashboard));

            // The user id here is "admin". getbyid takes that id in a parameter named RoleId.
            var userDashboard = new UserDashboardDto { UserId = "admin", DashboardId = dashboard.Id };
            Assert.Equal("OK", Site.Post<string>("UserDashboard/save", userDashboard));
            Assert.Equal("admin", Site.Get<UserDashboardDto>($"UserDashboard/getbyid?RoleId=admin&DashboardId={dashboard.Id}").UserId);
            Assert.Contains(Site.Get<PageResponseDto<UserDashboardDto>>("UserDashboard/list").Items, u => u.DashboardId == dashboard.Id);
            // The admin may already have other dashboards, so only rows for this dashboard are
            // counted.
            Assert.Single(Site.Get<UserDashboardDto[]>("Dashboard/listforuser?PortalId=7&UserName=admin").Where(u => u.DashboardId == dashboard.Id));
            Assert.Equal("OK", Site.Post<string>("UserDashboard/delete", userDashboard));
            // A second delete of the same link fails because the row is already gone.
            Assert.Equal("FAIL", Site.Post<string>("UserDashboard/delete", userDashboard));

            Assert.Equal("OK", Site.Post<string>("RoleMan/delete", role));
        }

        [Fact]
        public void MailGoesToEveryRecipient()
        {
            var subject = Site.Unique();
            // Creates the folder the sent mail is read from before anything is sent.
            Directory.CreateDirectory("/tmp/hydromet-mail");
            var mail = new { MailFromName = "Cổng KTTV", MailTo = new[] { "a@kttv.vn", "b@kttv.vn" }, MailSubject = subject, strContent = "<b>Bản tin</b>", IsHTMLFormat = true };
            Assert.Equal("OK", Site.Post<string>("Email/send", mail));
            Assert.Equal("OK", Site.Post<string>("Email/sendMulti", mail));
            // Only files holding this run's unique subject are counted. The two sends together
            // leave exactly two messages, and just one of them names the second recipient.
            var sent = Directory.GetFiles("/tmp/hydromet-mail").Select(File.ReadAllText).Where(m => m.Contains(subject)).ToList();
            Assert.Equal(2, sent.Count);
            Assert.Equal(1, sent.Count(m => m.Contains("b@kttv.vn")));
        }
    }
}
