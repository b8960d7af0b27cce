namespace Plugin.App.Interfaces
{
    /// <summary>
    /// Сервис уведомлений
    /// </summary>
    public interface INotificationService
    {
    }
}
