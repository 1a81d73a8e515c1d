// Stand-in for Microsoft.AspNet.SignalR, which NuGet does not serve here: hubs with no browser
// transport, where a call on Clients.All is written to the trace.
namespace Microsoft.AspNet.SignalR
{
    using System.Diagnostics;
    using System.Dynamic;
    using System.Threading.Tasks;

    public abstract class Hub
    {
    }

    public static class GlobalHost
    {
        public static ConnectionManager ConnectionManager { get; } = new ConnectionManager();
    }

    public class ConnectionManager
    {
        public HubContext GetHubContext<T>() where T : Hub
        {
            // The hub name is the class name alone. A HubName attribute, which SignalR honours, is
            // ignored here.
            return new HubContext(typeof(T).Name);
        }
    }

    public class HubContext
    {
        public HubContext(string hubName)
        {
            Clients = new HubConnectionContext(hubName);
        }

        public HubConnectionContext Clients { get; }
    }

    public class HubConnectionContext : DynamicObject
    {
        private readonly string _hubName;

        public HubConnectionContext(string hubName)
        {
            _hubName = hubName;
        }

        public dynamic All => this;

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            Trace.WriteLine($"{_hubName}.{binder.Name}({string.Join(", ", args)})", "SignalR");
            result = Task.CompletedTask;
            return true;
        }
    }
}
