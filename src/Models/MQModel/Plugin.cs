using System;

namespace Plugin.App.Models.MQModel
{
    /// <summary>
    /// Инфо о плагине
    /// </summary>
    public class Plugin
    {
        /// <summary>
        /// Идентификатор плагина
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Имя плагина
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Версия
        /// </summary>
        public string Version { get; set; }
    }
}
