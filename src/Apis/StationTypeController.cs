/*
 * Exposes station types over HTTP through StationTypeService, returning its results unchanged. The
 * class-level Authorize filter requires the Admin role. Test, list and get-by-id carry
 * AllowAnonymous, so Web API skips that check for them. Save and Delete stay behind the Admin
 * requirement.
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
    public class StationTypeController : System.Web.Http.ApiController
    {
        private StationTypeService _service = new StationTypeService();
        private System.Web.Http.AuthorizeAttribute Authorize = new System.Web.Http.AuthorizeAttribute();
        public StationTypeController()
        {
            Authorize.Roles = "Admin";
        }

        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/StationType/test")]
        [System.Web.Http.AllowAnonymous]
        public string HelloWorld()
        {
            return "Hello World!";
        }
        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/StationType/list")]
        [System.Web.Http.AllowAnonymous]
        public PageResponseDto<StationTypeDto> GetAll(bool Status, string Keyword, int PageIndex, int PageSize)
        {
            // Status, Keyword and the paging values are forwarded as bound, with no defaults
            // applied here.
            return _service.GetAll(Status, Keyword, PageIndex, PageSize);
        }

        [System.Web.Http.HttpGet]
        [System.Web.Http.Route("api/StationType/getbyid")]
        [System.Web.Http.AllowAnonymous]
        public StationTypeDto GetById(int Id)
        {
            return _service.GetById(Id);
        }

        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("api/StationType/save")]
        [System.Web.Http.Authorize]
        public string Save(StationTypeDto dto)
        {
            return _service.Save(dto);
        }
        [System.Web.Http.HttpPost]
        [System.Web.Http.Route("api/StationType/delete")]
        public string Delete(StationTypeDto dto)
        {
            // Delete has no attribute of its own, so only the class-level Admin role check
            // applies.
            return _service.Delete(dto);
        }
    }
}
