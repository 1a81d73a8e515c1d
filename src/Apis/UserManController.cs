/*
 * Manages user accounts: listing, fetching, creating, password changes, saving and deleting.
 * Account creation and password reset go through ASP.NET Identity's ApplicationUserManager, while
 * queries and profile fields go through UserManService. CreateUser joins the two by creating the
 * Identity user first and then saving extra fields through the service. The manager properties
 * fall back to the OWIN context when no instance was injected.
 */
using HydroMeteorology.Web.Models;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin.Security;
using System.Web;
using WaterResource.Data;
using WaterResource.Data.Dto;
using WaterResource.Service;

namespace HydroMeteorology.Web.Apis
{
    public class UserManController : System.Web.Http.ApiController
    {
        /// <summary>
        /// Set only by the two-argument constructor. With the parameterless constructor it stays
        /// null, and the property resolves from the OWIN context on every access.
        /// </summary>
        private ApplicationSignInManager _signInManager;
        private ApplicationUserManager _userManager;
        private UserManService _service = new UserManService();
        public UserManController()
        {
        }

        public UserManController(ApplicationUserManager userManager, ApplicationSignInManager signInManager)
        {
            UserManager = userManager;
            SignInManager = signInManager;
        }

        public ApplicationSignInManager SignInManager
        {
            get
            {
                // The fallback reads HttpContext.Current, so it only works while a request is
                // being handled on an ASP.NET thread.
                return _signInManager ?? HttpContext.Current.GetOwinContext().Get<ApplicationSignInManager>();
            }
            private set
            {
                _signInManager = value;
            }
        }

        public ApplicationUserManager UserManager
        {
            get
            {
                return _userManager ?? HttpContext.Current.GetOwinContext().GetUserManager<ApplicationUserManager>();
            }
            private set
            {
                _userManager = value;
            }
        }

        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/UserMan/test")]
        [System.Web.Http.AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }
        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/UserMan/list")]
        [System.Web.Http.Authorize]
        public PageResponseDto<AspNetUserDto> GetAll(string RoleId, bool IsApproved, string Keyword, int PageIndex, int PageSize)
        {
            return _service.GetAll(RoleId, IsApproved, Keyword, PageIndex, PageSize);
        }

        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/UserMan/getbyid")]
        [System.Web.Http.Authorize]
        public AspNetUserDto GetById(string Id)
        {
            return _service.GetById(Id);
        }
        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/UserMan/getuserinfobyid")]
        [System.Web.Http.Authorize]
        public UserInfoDto GetUserInfoById(string Id)
        {
            return _service.GetUserInfoById(Id);
        }
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("api/UserMan/create")]
        [System.Web.Http.Authorize]
        public string CreateUser(UserInfoDto dto)
        {
            // Only UserName is set on the Identity user. Email and FullName are stored afterwards
            // through the service rather than by UserManager.Create.
            ApplicationUser userInfo = new ApplicationUser()
            {
                UserName = dto.UserName
            };
            IdentityResult result = UserManager.Create(userInfo, dto.Password);
            // When Create does not succeed, "FAIL" is returned and nothing is written through the
            // service.
            if (result.Succeeded)
            {
                AspNetUserDto aspNetUserDto = new AspNetUserDto(userInfo, false);
                aspNetUserDto.Email= dto.Email;
                aspNetUserDto.FullName = dto.FullName;

                // The Identity account already exists here, so if the service save fails, the
                // account remains but without Email and FullName.
                return _service.Save(aspNetUserDto);
            }
            return "FAIL";
        }
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("api/UserMan/changepassword")]
        [System.Web.Http.Authorize]
        public string ChangePassword(UserInfoDto dto)
        {
            // Returns "FAIL" for mismatched passwords, a refused caller or an unsuccessful reset;
            // only a successful reset gives "SUCCESS".
            string result = "FAIL";
            // A non-admin may change only their own password: the UserName stored for dto.Id must
            // equal the signed-in name. An unknown Id makes ?. yield null, which fails that
            // comparison for any signed-in name.
            if (dto.NewPassword == dto.ConfirmNewPassword && (User.IsInRole("Admin") || _service.GetById(dto.Id)?.UserName == User.Identity.Name))
            {
                // Generating a reset token and consuming it at once replaces the password without
                // the current one. GeneratePasswordResetToken needs a token provider configured on
                // the user manager.
                var token = UserManager.GeneratePasswordResetToken(dto.Id);
                IdentityResult identityResult = UserManager.ResetPassword(dto.Id,token,dto.NewPassword);
                if (identityResult.Succeeded)
                {
                    result = "SUCCESS";
                }
            }
            return result;
        }
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("api/UserMan/save")]
        [System.Web.Http.Authorize(Roles = "Admin")]
        public string Save(AspNetUserDto dto)
        {
            return _service.Save(dto);
        }
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("api/UserMan/delete")]
        [System.Web.Http.Authorize(Roles = "Admin")]
        public string Delete(AspNetUserDto dto)
        {
            return _service.Delete(dto);
        }
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("api/UserMan/saveuserinfo")]
        public string SaveUserInfo(UserInfoDto dto)
        {
            // Same null-only check as UserInfoController.SaveUserInfo; no service call is made.
            if (dto == null)
            {
                return "FAIL";
            }
            return "OK";
        }
    }
}
