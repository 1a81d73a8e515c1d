// Stand-in for Owin, Microsoft.Owin and Microsoft.Owin.Host.SystemWeb, which NuGet does not serve
// here: the startup class named by OwinStartup runs once, and each request's context builds what it
// registered, one instance a request.
namespace Owin
{
    using System.Collections.Generic;

    public interface IAppBuilder
    {
        IDictionary<string, object> Properties { get; }
    }
}

namespace Microsoft.Owin
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    [AttributeUsage(AttributeTargets.Assembly)]
    public class OwinStartupAttribute : Attribute
    {
        public OwinStartupAttribute(Type startupType)
        {
            StartupType = startupType;
        }

        public Type StartupType { get; }
    }

    public interface IOwinContext
    {
        T Get<T>();
    }

    public class OwinContext : IOwinContext, global::Owin.IAppBuilder
    {
        private static readonly Lazy<OwinContext> App = new Lazy<OwinContext>(() =>
        {
            var app = new OwinContext();
            // Only the OwinStartup attribute is read, and only on the first Get rather than at
            // application start. Katana also honours the owin:AppStartup setting and a class named
            // Startup.
            var startup = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetCustomAttribute<OwinStartupAttribute>()).First(a => a != null).StartupType;
            startup.GetMethod("Configuration").Invoke(Activator.CreateInstance(startup), new object[] { app });
            return app;
        });
        private readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();

        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        public T Get<T>()
        {
            if (!_instances.TryGetValue(typeof(T), out var instance))
            {
                App.Value.Properties.TryGetValue(typeof(T).FullName, out var create);
                _instances[typeof(T)] = instance = ((Func<IOwinContext, object>)create)?.Invoke(this);
            }
            return (T)instance;
        }
    }
}

namespace Microsoft.Owin.Security
{
    using System.Net.Http;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Web;
    using HydroMeteorology.Web.Models;
    using Microsoft.AspNet.Identity.Owin;

    /// <summary>
    /// Stand-in for the sign-in service: HTTP Basic credentials, checked by ApplicationSignInManager,
    /// make the request's user; missing or wrong ones leave the request anonymous.
    /// </summary>
    public class BasicAuthenticationHandler : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var header = request.Headers.Authorization;
            if (header?.Scheme == "Basic")
            {
                var credentials = Encoding.UTF8.GetString(System.Convert.FromBase64String(header.Parameter ?? "")).Split(new[] { ':' }, 2);
                var user = HttpContext.Current.GetOwinContext().Get<ApplicationSignInManager>().PasswordSignIn(credentials[0], credentials.Length > 1 ? credentials[1] : null);
                if (user != null)
                {
                    request.GetRequestContext().Principal = user;
                }
            }
            return base.SendAsync(request, cancellationToken);
        }
    }
}

namespace System.Web
{
    using Microsoft.Owin;

    public static class HttpContextExtensions
    {
        public static IOwinContext GetOwinContext(this HttpContext context)
        {
            // This makes a new context when none is stored, whereas Katana's GetOwinContext throws
            // when the request has no owin.Environment item.
            return (IOwinContext)(context.Items["owin.Environment"] ?? (context.Items["owin.Environment"] = new OwinContext()));
        }
    }
}
