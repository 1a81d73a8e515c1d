/*
 * Handles dashboard records identified by a RoleId and a DashboardId pair, delegating every action
 * to UserDashboardService. The class has no class-level Authorize attribute. The list and get
 * endpoints allow anonymous callers, while save and delete require an authenticated user.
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
    public class UserDashboardController : System.Web.Http.ApiController
    {
        private UserDashboardService _service = new UserDashboardService();

        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/UserDashboard/test")]
        [System.Web.Http.AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }
        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/UserDashboard/list")]
        [System.Web.Http.AllowAnonymous]
        public PageResponseDto<UserDashboardDto> GetAll()
        {
            // Unlike the other list endpoints, this takes no filter or paging parameters, so the
            // service alone decides what the result holds.
            return _service.GetAll();
        }

        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/UserDashboard/getbyid")]
        [System.Web.Http.AllowAnonymous]
        public UserDashboardDto GetById(string RoleId, int DashboardId)
        {
            // Both parts of the key are needed to identify one record; either alone is not enough
            // for this lookup.
            return _service.GetById(RoleId, DashboardId);
        }

        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("api/UserDashboard/save")]
        [System.Web.Http.Authorize]
        public string Save(UserDashboardDto dto)
        {
            return _service.Save(dto);
        }
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("api/UserDashboard/delete")]
        [System.Web.Http.Authorize]
        public string Delete(UserDashboardDto dto)
        {
            return _service.Delete(dto);
        }
    }
}
