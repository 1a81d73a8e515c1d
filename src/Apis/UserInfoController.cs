/*
 * Offers a test endpoint and a user-info post whose only logic is a null check on the bound body.
 * It returns "FAIL" when no UserInfoDto was bound and "OK" otherwise.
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
    public class UserInfoController : System.Web.Http.ApiController
    {
        private RoleManService _service = new RoleManService();
        private System.Web.Http.AuthorizeAttribute Authorize = new System.Web.Http.AuthorizeAttribute();
        public UserInfoController()
        {
            
            Authorize.Roles = "Admin";
        }

        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/UserInfo/test")]
        [System.Web.Http.AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }

        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("api/UserInfo/saveuserinfo")]
        public string SaveUserInfo(UserInfoDto dto)
        {
            // The dto is null when the request body is empty or cannot be deserialised into
            // UserInfoDto.
            if (dto == null)
            {
                return "FAIL";
            }
            return "OK";
        }
    }
}
