/*
 * Exposes districts under api/District through DistrictService. Reads are anonymous, and because
 * the class carries no role attribute, save and delete are open to any authenticated user.
 */
namespace HydroMeteorology.Web.Apis
{
    using System.Web;
    using WaterResource.Data.Dto;
    using WaterResource.Service;
    using System.Web.Http;

    public class DistrictController : ApiController
    {
        /// <summary>
        /// Web API constructs the controller for each call, so each request gets a fresh service.
        /// </summary>
        private DistrictService _service = new DistrictService();
        AuthorizeAttribute Authorize = new AuthorizeAttribute();

        [HttpGet]
        [Route("api/District/test")]
        [AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }

        /// <summary>
        /// Districts can be filtered by a numeric CityId or a CityCode string plus a keyword, all
        /// taken from the query string.
        /// </summary>
        [HttpGet]
        [Route("api/District/list")]
        [AllowAnonymous]
        public PageResponseDto<DistrictDto> GetAll(int CityId, string CityCode, string Keyword, int PageIndex, int PageSize)
        {
            return _service.GetAll(CityId, CityCode, Keyword, PageIndex, PageSize);
        }
        
        [HttpGet]
        [Route("api/District/getbyid")]
        [AllowAnonymous]
        public DistrictDto GetById(int Id)
        {
            return _service.GetById(Id);
        }

        [HttpPost]
        [Route("api/District/save")]
        [Authorize]
        public string Save(DistrictDto dto)
        {
            return _service.Save(dto);
        }
        
        [HttpPost]
        [Route("api/District/delete")]
        [Authorize]
        public string Delete(DistrictDto dto)
        {
            return _service.Delete(dto);
        }
    }
}
