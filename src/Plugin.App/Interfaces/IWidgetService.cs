namespace Plugin.App.Interfaces
{
    /// <summary>
    /// Сервис для виджета
    /// </summary>
    public interface IWidgetService
    {
        /// <summary>
        /// Запускает сервис
        /// </summary>
        void Start();
    }
}
