using Resto.Front.Api.UI;

namespace Plugin.App.Interfaces
{
    /// <summary>
    /// Сервис работы с вьюшками
    /// </summary>
    public interface IViewService
    {
        /// <summary>
        /// Открывает окно настроек
        /// </summary>
        void ShowConfiguration(IViewManager viewManager);

        /// <summary>
        /// Показывает виджет
        /// </summary>
        void ShowWidget();

        /// <summary>
        /// Закрывает виджет
        /// </summary>
        void CloseWidget();
    }
}
