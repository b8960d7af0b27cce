using System;

namespace Plugin.App.Models.MQModel
{
    /// <summary>
    /// Организация
    /// </summary>
    public class Organization
    {
        /// <summary>
        /// Идентификатор организации
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Название организации
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Полное юридическое название
        /// </summary>
        public string LegalName { get; set; }

        /// <summary>
        /// Адрес
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Юридический адрес
        /// </summary>
        public string LegalAddress { get; set; }

        /// <summary>
        /// Налоговый номер
        /// </summary>
        public long TaxNumber { get; set; }

        /// <summary>
        /// Iiko uid
        /// </summary>
        public string IikoUid { get; set; }
    }
}
