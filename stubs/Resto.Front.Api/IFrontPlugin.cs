// Заглушка API iikoFront: только то, что вызывает плагин.
using System;

namespace Resto.Front.Api
{
    /// <summary>
    /// Плагин: iikoFront создаёт его конструктором без параметров и освобождает при остановке
    /// </summary>
    public interface IFrontPlugin : IDisposable
    {
    }

    /// <summary>
    /// Контекст плагина, который заполняет iikoFront
    /// </summary>
    public static class PluginContext
    {
        /// <summary>
        /// Операции терминала
        /// </summary>
        public static IOperationService Operations { get; set; }
    }
}
