using Plugin.App.Enums;
using System;

namespace Plugin.App.Models.Notification
{
    /// <summary>
    /// Сущность уведомления
    /// </summary>
    public class NotificationDto
    {
        /// <summary>
        /// Идентификатор уведомления
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Время создания уведомления
        /// </summary>
        public String Create { get; set; }

        /// <summary>
        /// Название уведомления
        /// </summary>
        public String Title { get; set; }

        /// <summary>
        /// Текст уведомления
        /// </summary>
        public String Message { get; set; }

        /// <summary>
        /// Тип уведомления
        /// </summary>
        public NotificationLevel? Level { get; set; }
    }
}
