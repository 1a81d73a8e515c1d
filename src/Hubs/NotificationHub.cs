/*
 * Broadcasts a boolean notification to every connected SignalR client through the global hub
 * context.
 */
namespace HydroMeteorology.Web.Hubs
{
    using Microsoft.AspNet.SignalR;

    public class NotificationHub : Hub
    {
        public void SendNotification(bool value)
        {
            GlobalHost.ConnectionManager.GetHubContext<NotificationHub>().Clients.All.sendNotification(value);
        }
    }
}
