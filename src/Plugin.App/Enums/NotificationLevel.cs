namespace Plugin.App.Enums
{
    /// <summary>
    /// Тип уведомления
    /// </summary>
    public enum NotificationLevel
    {
    }
}
