namespace HydroMeteorology.Web.Tests
{
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text;
    using System.Web;
    using System.Web.Hosting;
    using System.Web.Http;
    using WaterResource.Data;

    /// <summary>
    /// The site's Web API joined by WebApiConfig, in memory. Each request gets an HttpContext whose
    /// application folder is the test output: its Web.config (the test database, mail to files) and
    /// its Uploads.
    /// </summary>
    public static class Site
    {
        public const string Admin = "admin:Admin@123";
        public static readonly string Root = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly HttpClient Client;

        static Site()
        {
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", Root);
            // As Mono's ASP.NET host marks its domain, so that configuration comes from Root's Web.config.
            AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            config.IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.Always;
            Client = new HttpClient(new HttpServer(config));
        }

        /// <summary>A connection to the test database, for data that no job writes.</summary>
        public static IDbConnection Open()
        {
            HttpContext.Current = new HttpContext(new WorkerRequest(new string[0]));
            return Repository<object>.Open();
        }

        public static string Unique()
        {
            return "T" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>Sends a GET, or a POST with a JSON body and posted files, as <paramref name="user"/> ("name:password").</summary>
        public static HttpResponseMessage Send(HttpMethod method, string url, object body = null, string user = null, params string[] files)
        {
            HttpContext.Current = new HttpContext(new WorkerRequest(files));
            var request = new HttpRequestMessage(method, "http://localhost/api/" + url);
            if (body != null)
            {
                request.Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            }
            if (user != null)
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(user)));
            }
            return Client.SendAsync(request).Result;
        }

        public static T Get<T>(string url, string user = null)
        {
            return Send(HttpMethod.Get, url, null, user).Content.ReadAsAsync<T>().Result;
        }

        public static T Post<T>(string url, object body = null, string user = Admin, params string[] files)
        {
            return Send(HttpMethod.Post, url, body, user, files).Content.ReadAsAsync<T>().Result;
        }

        /// <summary>A POST whose multipart body holds one file a name, each file's text being its name.</summary>
        private class WorkerRequest : SimpleWorkerRequest
        {
            private const string Boundary = "hydromet";
            private readonly byte[] _body;

            public WorkerRequest(string[] files) : base("/", Root, "api", "", TextWriter.Null)
            {
                _body = Encoding.UTF8.GetBytes(string.Concat(files.Select(f => $"--{Boundary}\r\nContent-Disposition: form-data; name=\"file\"; filename=\"{f}\"\r\n\r\n{f}\r\n")) + $"--{Boundary}--\r\n");
            }

            public override string GetHttpVerbName() => "POST";

            public override string GetKnownRequestHeader(int index)
            {
                return index == HeaderContentType ? "multipart/form-data; boundary=" + Boundary : index == HeaderContentLength ? _body.Length.ToString() : null;
            }

            public override byte[] GetPreloadedEntityBody() => _body;

            public override bool IsEntireEntityBodyIsPreloaded() => true;

            public override string MapPath(string path) => Path.Combine(Root, path.TrimStart('/'));
        }
    }
}
