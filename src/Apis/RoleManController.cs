/*
 * Exposes role records over HTTP, passing query and body values straight to a RoleManService
 * instance and returning its results unchanged. The class-level Authorize filter demands the Admin
 * role, but the test, list and get-by-id actions carry AllowAnonymous, which makes Web API skip
 * authorization for them. Save and Delete keep the class filter, so a caller there must be
 * authenticated and in the Admin role.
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
    [System.Web.Http.Authorize(Roles = "Admin")]
    public class RoleManController : System.Web.Http.ApiController
    {
        /// <summary>
        /// Web API builds a new controller for each request by default, so this service instance
        /// lives for one request and is not shared between callers.
        /// </summary>
        private RoleManService _service = new RoleManService();
        private System.Web.Http.AuthorizeAttribute Authorize = new System.Web.Http.AuthorizeAttribute();
        public RoleManController()
        {
            Authorize.Roles = "Admin";
        }

        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/RoleMan/test")]
        [System.Web.Http.AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }
        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/RoleMan/list")]
        [System.Web.Http.AllowAnonymous]
        public PageResponseDto<AspNetRoleDto> GetAll(string Keyword, int PageIndex, int PageSize)
        {
            return _service.GetAll(Keyword, PageIndex, PageSize);
        }
        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/RoleMan/getbyid")]
        [System.Web.Http.AllowAnonymous]
        public AspNetRoleDto GetById(string Id)
        {
            return _service.GetById(Id);
        }

        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("api/RoleMan/save")]
        [System.Web.Http.Authorize]
        public string Save(AspNetRoleDto dto)
        {
            return _service.Save(dto);
        }
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("api/RoleMan/delete")]
        [System.Web.Http.Authorize]
        public string Delete(AspNetRoleDto dto)
        {
            return _service.Delete(dto);
        }
    }
}
