/*
 * Handles role dashboard records under api/RoleDashboard through RoleDashboardService. Reads are
 * anonymous, while save and delete need the Admin role.
 */
namespace HydroMeteorology.Web.Apis
{
    using System.Web;
    using WaterResource.Data.Dto;
    using WaterResource.Service;
    using System.Web.Http;

    [Authorize(Roles = "Admin")]
    public class RoleDashboardController : ApiController
    {
        private RoleDashboardService _service = new RoleDashboardService();
        AuthorizeAttribute Authorize = new AuthorizeAttribute();

        public RoleDashboardController()
        {
            Authorize.Roles = "Admin";
        }
        [HttpGet]
        [Route("api/RoleDashboard/test")]
        [AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }

        /// <summary>
        /// The list takes no filter or paging parameters and returns whatever page response the
        /// service builds.
        /// </summary>
        [HttpGet]
        [Route("api/RoleDashboard/list")]
        [AllowAnonymous]
        public PageResponseDto<RoleDashboardDto> GetAll()
        {
            return _service.GetAll();
        }

        /// <summary>
        /// A record is looked up by the pair of a string RoleId and an int DashboardId, both taken
        /// from the query string.
        /// </summary>
        [HttpGet]
        [Route("api/RoleDashboard/getbyid")]
        [AllowAnonymous]
        public RoleDashboardDto GetById(string RoleId, int DashboardId)
        {
            return _service.GetById(RoleId, DashboardId);
        }

        [HttpPost]
        [Route("api/RoleDashboard/save")]
        [Authorize]
        public string Save(RoleDashboardDto dto)
        {
            return _service.Save(dto);
        }

        /// <summary>
        /// Delete receives the DTO from the request body and returns the service's string.
        /// </summary>
        [HttpPost]
        [Route("api/RoleDashboard/delete")]
        [Authorize]
        public string Delete(RoleDashboardDto dto)
        {
            return _service.Delete(dto);
        }
    }
}
