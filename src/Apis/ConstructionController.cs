/*
 * Wraps ConstructionService under api/Construction, giving anonymous read access and Admin-gated
 * writes. Each data action is a single forwarding call.
 */
namespace HydroMeteorology.Web.Apis
{
    using System.Web;
    using WaterResource.Data.Dto;
    using WaterResource.Service;
    using System.Web.Http;

    [Authorize(Roles = "Admin")]
    public class ConstructionController : ApiController
    {
        ConstructionService _service = new ConstructionService();
        AuthorizeAttribute Authorize = new AuthorizeAttribute();

        public ConstructionController()
        {
            Authorize.Roles = "Admin";
        }

        [HttpGet]
        [Route("api/Construction/test")]
        [AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }

        /// <summary>
        /// Thirteen query-string values reach the service by position, so the argument order below
        /// must match the service signature exactly. StartDate and LicensingAuthorities are ints
        /// here, and DamType is a string.
        /// </summary>
        [HttpGet]
        [Route("api/Construction/list")]
        [AllowAnonymous]
        public PageResponseDto<ConstructionDto> GetAll(int TypeOfConstructionId, int LicenseId, int ProvinceId, int DistrictId, int CommuneId, int BasinId, int StartDate,
            bool Status, int LicensingAuthorities, string Keyword, int PageIndex, int PageSize, string DamType)
        {
            return _service.GetAll(TypeOfConstructionId, LicenseId, ProvinceId, DistrictId, CommuneId, BasinId, StartDate, Status, LicensingAuthorities, Keyword, PageIndex, PageSize, DamType);
        }

        [HttpGet]
        [Route("api/Construction/getbyid")]
        [AllowAnonymous]
        public ConstructionDto GetById(int Id)
        {
            return _service.GetById(Id);
        }

        /// <summary>
        /// Save hands back the DTO that the service returns.
        /// </summary>
        [HttpPost]
        [Route("api/Construction/save")]
        [Authorize]
        public ConstructionDto Save(ConstructionDto dto)
        {
            return _service.Save(dto);
        }

        /// <summary>
        /// Delete has no attribute of its own, so only the class-level Admin role check guards it.
        /// </summary>
        [HttpPost]
        [Route("api/Construction/delete")]
        public string Delete(ConstructionDto dto)
        {
            return _service.Delete(dto);
        }
    }
}
