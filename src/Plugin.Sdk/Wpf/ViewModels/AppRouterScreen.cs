using ReactiveUI;
using System.Windows;

namespace Plugin.Sdk.Wpf.ViewModels
{
    /// <summary>
    /// Экран роутинга окна
    /// </summary>
    public class AppRouterScreen : ReactiveObject, IScreen
    {
        /// <summary>
        /// Роутинг
        /// </summary>
        public RoutingState Router { get; } = new RoutingState();

        /// <summary>
        /// Окно экрана
        /// </summary>
        public Window View { get; set; }
    }
}
