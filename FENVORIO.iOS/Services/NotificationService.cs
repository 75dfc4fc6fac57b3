using FENVORIO.IServices;

namespace FENVORIO.iOS.Services
{
    /// <summary>Shows please-wait notifications as a notice on the device's screen.</summary>
    public class NotificationService : INotificationService
    {
        /// <summary>
        /// The presenter writes the message to the console, prefixed "[notice] ".
        /// </summary>
        public void SetUpNotification(NotificationWait notification) =>
            notification.Presenter = wait => System.Console.WriteLine("[notice] " + wait.NotificationWaitMessage);
    }
}
