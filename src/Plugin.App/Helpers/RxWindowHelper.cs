using System;
using System.Windows;
using System.Reactive.Subjects;

namespace Plugin.App.Helpers
{
    /// <summary>
    /// Класс содержит RX для обработки разворачивания виджета
    /// </summary>
    public static class RxWindowHelper
    {
        /// <summary>
        /// Источник событий для обработки статуса виджета
        /// </summary>
        public static readonly ISubject<Boolean> WidgetOpenStatus =
            new Subject<Boolean>();
    }
}
