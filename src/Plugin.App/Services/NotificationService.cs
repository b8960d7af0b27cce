using Plugin.App.Interfaces;

namespace Plugin.App.Services
{
    /// <summary>
    /// Сервис уведомлений
    /// </summary>
    public class NotificationService : INotificationService
    {
    }
}
