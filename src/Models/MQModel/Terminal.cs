using System;

namespace Plugin.App.Models.MQModel
{
    /// <summary>
    /// Модель терминала
    /// </summary>
    public class Terminal
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Имя
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Описание
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Запущен?
        /// </summary>
        public bool? IsStarted { get; set; }

        /// <summary>
        /// Привязанная организация
        /// </summary>
        public Organization Organization { get; set; }

        /// <summary>
        /// Привязанный к терминалу плагин
        /// </summary>        
        public Plugin Plugin { get; set; }
    }
}
