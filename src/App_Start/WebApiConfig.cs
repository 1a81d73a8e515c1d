/*
 * Sets up Web API to route by controller attributes and to pass each request through
 * BasicAuthenticationHandler.
 */
namespace HydroMeteorology.Web
{
    using System.Web.Http;
    using Microsoft.Owin.Security;

    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.MapHttpAttributeRoutes();
            config.MessageHandlers.Add(new BasicAuthenticationHandler());
        }
    }
}
