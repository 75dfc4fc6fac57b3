/*
 * A NotificationWait carries its message and a Presenter delegate that each platform's
 * SetUpNotification installs. ShowNotificationPage calls that delegate and does nothing until one
 * is set.
 */
namespace FENVORIO.IServices
{
    using System;

    /// <summary>The platform's way of showing a please-wait notification.</summary>
    public interface INotificationService
    {
        void SetUpNotification(NotificationWait notification);
    }

    public class NotificationWait
    {
        public string NotificationWaitMessage { get; set; }

        public bool LengthOfWait { get; set; }

        public Action<NotificationWait> Presenter { get; set; }

        public void ShowNotificationPage() => Presenter?.Invoke(this);
    }
}
