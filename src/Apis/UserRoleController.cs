/*
 * Links users to roles through AspNetUserRoleService. Anyone may list links filtered by UserId and
 * RoleId, while adding or removing a link requires the Admin role. The class has no class-level
 * Authorize attribute, so each action's own attribute alone decides its access.
 */
using HydroMeteorology.Web.Models;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin.Security;
using System.Collections.Generic;
using System.Web;
using WaterResource.Data;
using WaterResource.Data.Dto;
using WaterResource.Service;

namespace HydroMeteorology.Web.Apis
{
    public class UserRoleController : System.Web.Http.ApiController
    {
        private AspNetUserRoleService _service = new AspNetUserRoleService();
        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/UserRole/test")]
        [System.Web.Http.AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }
        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/UserRole/list")]
        [System.Web.Http.AllowAnonymous]
        public List<AspNetUserRoleDto> GetAll(string UserId, string RoleId)
        {
            // Returns a plain List rather than a paged response, so no PageIndex or PageSize is
            // taken and the whole result comes back in one reply.
            return _service.GetAll(UserId, RoleId);
        }
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("api/UserRole/save")]
        [System.Web.Http.Authorize(Roles = "Admin")]
        public string Save(AspNetUserRoleDto dto)
        {
            // The dto carries the user–role pair to store; the status string comes straight from
            // the service.
            return _service.Save(dto);
        }
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("api/UserRole/delete")]
        [System.Web.Http.Authorize(Roles = "Admin")]
        public string Delete(AspNetUserRoleDto dto)
        {
            // Removes the pair described by the dto; like Save, only callers in the Admin role get
            // past the attribute.
            return _service.Delete(dto);
        }
    }
}
