using System.Windows;

namespace Plugin.Sdk.Wpf.Helpers
{
    /// <summary>
    /// Помощник для работы с экранами
    /// </summary>
    public static class ScreenHelper
    {
        /// <summary>
        /// Рабочая область основного экрана
        /// </summary>
        public static Rect GetPrimaryScreen() => SystemParameters.WorkArea;
    }
}
