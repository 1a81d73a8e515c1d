/*
 * Maps api/Department routes onto DepartmentService calls. Lookups and the paged keyword list are
 * anonymous, while save and delete pass through the class-wide Admin check.
 */
namespace HydroMeteorology.Web.Apis
{
    using System.Web;
    using WaterResource.Data.Dto;
    using WaterResource.Service;
    using System.Web.Http;

    [Authorize(Roles = "Admin")]
    public class DepartmentController : ApiController
    {
        DepartmentService _service = new DepartmentService();
        AuthorizeAttribute Authorize = new AuthorizeAttribute();

        public DepartmentController()
        {
            Authorize.Roles = "Admin";
        }

        [HttpGet]
        [Route("api/Department/test")]
        [AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }

        /// <summary>
        /// Only a keyword and the paging values filter the list, and each is forwarded unchanged.
        /// </summary>
        [HttpGet]
        [Route("api/Department/list")]
        [AllowAnonymous]
        public PageResponseDto<DepartmentDto> GetAll(string Keyword, int PageIndex, int PageSize)
        {
            return _service.GetAll(Keyword, PageIndex, PageSize);
        }

        [HttpGet]
        [Route("api/Department/getbyid")]
        [AllowAnonymous]
        public DepartmentDto GetById(int Id)
        {
            return _service.GetById(Id);
        }

        /// <summary>
        /// The bare Authorize attribute adds an authentication check on top of the class-level
        /// Admin role.
        /// </summary>
        [HttpPost]
        [Route("api/Department/save")]
        [Authorize]
        public string Save(DepartmentDto dto)
        {
            return _service.Save(dto);
        }

        /// <summary>
        /// Repeats the Admin role requirement at method level, so together with the class attribute
        /// the caller must still be in Admin.
        /// </summary>
        [HttpPost]
        [Route("api/Department/delete")]
        [Authorize(Roles = "Admin")]
        public string Delete(DepartmentDto dto)
        {
            return _service.Delete(dto);
        }
    }
}
