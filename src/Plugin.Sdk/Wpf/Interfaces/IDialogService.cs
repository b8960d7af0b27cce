using Autofac.Core;
using Plugin.Sdk.Wpf.Enums;
using System.Windows;

namespace Plugin.Sdk.Wpf.Interfaces
{
    /// <summary>
    /// Сервис диалоговых окон
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// Открывает модальное окно вьюмодели
        /// </summary>
        /// <param name="attachingType">Привязка окна</param>
        /// <param name="screen">Область экрана, посреди которой встаёт окно</param>
        /// <param name="parameters">Параметры вьюмодели</param>
        void ShowDialog<TViewModel>(ProcessAttachingType attachingType, Rect screen, params Parameter[] parameters);
    }
}
