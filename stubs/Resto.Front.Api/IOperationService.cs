// Заглушка API iikoFront: только то, что вызывает плагин.
using System;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.UI;

namespace Resto.Front.Api
{
    /// <summary>
    /// Операции терминала
    /// </summary>
    public interface IOperationService
    {
        /// <summary>
        /// Терминал, на котором запущен плагин
        /// </summary>
        ITerminal GetHostTerminal();

        /// <summary>
        /// Добавляет кнопку в меню плагинов; Dispose убирает её
        /// </summary>
        IDisposable AddButtonToPluginsMenu(string caption, Action<IViewManager> callback);
    }
}
