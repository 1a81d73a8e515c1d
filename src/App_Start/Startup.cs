/*
 * Registers per-request factories for the user manager and sign-in manager; the user manager comes
 * first because the sign-in factory reads it from the same OWIN context.
 */
using HydroMeteorology.Web.Models;
using Microsoft.Owin;
using Owin;

[assembly: OwinStartup(typeof(HydroMeteorology.Web.Startup))]

namespace HydroMeteorology.Web
{
    public class Startup
    {
        public void Configuration(IAppBuilder app)
        {
            app.CreatePerOwinContext<ApplicationUserManager>(ApplicationUserManager.Create);
            app.CreatePerOwinContext<ApplicationSignInManager>(ApplicationSignInManager.Create);
        }
    }
}
