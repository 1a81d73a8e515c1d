/*
 * Serves station data rows to anonymous callers, read-only. Each action forwards a station code
 * plus either a StartTime–EndTime range or a year to StationDataService, and returns the service's
 * paged result untouched.
 */
using System.Net.Http;
using System.Security.Claims;
using System.Web;
using System.Web.Http;
using WaterResource.Data.Dto;
using WaterResource.Service;

namespace HydroMeteorology.Web.Apis
{
    public class StationDataController : ApiController
    {
        private StationDataService _service = new StationDataService();
        [HttpGet]
        [Route("api/StationData/list")]
        [AllowAnonymous]
        public PageResponseDto<StationDataDto> GetAll(string StationCode, double StartTime, double EndTime)
        {
            // StartTime and EndTime are doubles, so the range reaches the service as plain numbers
            // in whatever unit StationDataService works with.
            return _service.GetAll(StationCode,StartTime, EndTime);
        }
        [HttpGet]
        [Route("api/StationDataGetByYear/list")]
        [AllowAnonymous]
        public PageResponseDto<StationDataDto> GetByYear(string StationCode, int Year)
        {
            return _service.GetByYear(StationCode, Year);
        }

    }
}
