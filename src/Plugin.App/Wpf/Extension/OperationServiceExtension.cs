using Plugin.App.Models.MQModel;
using Resto.Front.Api;

namespace Plugin.App.Wpf.Extension
{
    /// <summary>
    /// Расширения сервиса операций терминала
    /// </summary>
    public static class OperationServiceExtension
    {
        /// <summary>
        /// Терминал, на котором запущен плагин
        /// </summary>
        public static Terminal GetMqTerminal(this IOperationService operationService)
        {
            var hostTerminal = operationService.GetHostTerminal();
            return new Terminal
            {
                Id = hostTerminal.Id,
                Name = hostTerminal.Name
            };
        }
    }
}
