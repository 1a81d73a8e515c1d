/*
 * Offers one read endpoint that pages records for a construction code within a DateTime range,
 * delegating to StoragePreDataService. The class has no class-level Authorize attribute, and its
 * actions carry AllowAnonymous, so access is not restricted by anything declared here.
 */
using HydroMeteorology.Web.Models;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin.Security;
using System;
using System.Web;
using WaterResource.Data;
using WaterResource.Data.Dto;
using WaterResource.Service;

namespace HydroMeteorology.Web.Apis
{
    public class StoragePreDataController : System.Web.Http.ApiController
    {
        private StoragePreDataService _service = new StoragePreDataService();
        private System.Web.Http.AuthorizeAttribute Authorize = new System.Web.Http.AuthorizeAttribute();
        public StoragePreDataController()
        {
            Authorize.Roles = "Admin";
        }

        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/StoragePreData/test")]
        [System.Web.Http.AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }

        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/StoragePreData/getall")]
        [System.Web.Http.AllowAnonymous]
        public PageResponseDto<StoragePreDataDto> GetAll(string ConstructionCode, DateTime StartDate, DateTime EndDate, int PageIndex, int PageSize)
        {
            // The code, range and paging values reach the service exactly as bound. Whether
            // PageIndex starts at zero or one is decided by StoragePreDataService.
            return _service.GetAll(ConstructionCode, StartDate, EndDate, PageIndex, PageSize);
        }
    }
}
