/*
 * Forwards dashboard requests under api/Dashboard to DashboardService. Unlike most of these
 * controllers, it has no class-level role requirement: the reads are anonymous, and save and
 * delete only need an authenticated caller, with no particular role. Besides the paged keyword
 * listing, it offers a per-user list and a per-role list, each keyed by a portal id.
 */
namespace HydroMeteorology.Web.Apis
{
    using System.Collections.Generic;
    using System.Web;
    using WaterResource.Data.Dto;
    using WaterResource.Service;
    using System.Web.Http;

    public class DashboardController : ApiController
    {
        private DashboardService _service = new DashboardService();
        
        [HttpGet]
        [Route("api/Dashboard/test")]
        [AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }

        [HttpGet]
        [Route("api/Dashboard/list")]
        [AllowAnonymous]
        public PageResponseDto<DashboardDto> GetAll(string Keyword, int PageIndex, int PageSize)
        {
            return _service.GetAll(Keyword ,PageIndex, PageSize);
        }

        /// <summary>
        /// PortalId and UserName both come from the query string, and the result is a plain list,
        /// not a paged response.
        /// </summary>
        [HttpGet]
        [Route("api/Dashboard/listforuser")]
        [AllowAnonymous]
        public List<UserDashboardDto> GetAllForUser(int PortalId, string UserName)
        {
            return _service.GetAllForUser(PortalId, UserName);
        }

        [HttpGet]
        [Route("api/Dashboard/listforrole")]
        [AllowAnonymous]
        public List<RoleDashboardDto> GetAllForRole(int PortalId, string RoleName)
        {
            return _service.GetAllForRole(PortalId, RoleName);
        }

        [HttpGet]
        [Route("api/Dashboard/getbyid")]
        [AllowAnonymous]
        public DashboardDto GetById(int Id)
        {
            return _service.GetById(Id);
        }

        /// <summary>
        /// Any signed-in user passes this Authorize check, because neither the method nor the class
        /// names a role.
        /// </summary>
        [HttpPost]
        [Route("api/Dashboard/save")]
        [Authorize]
        public string Save(DashboardDto dto)
        {
            return _service.Save(dto);
        }

        [HttpPost]
        [Route("api/Dashboard/delete")]
        [Authorize]
        public string Delete(DashboardDto dto)
        {
            return _service.Delete(dto);
        }
    }
}
