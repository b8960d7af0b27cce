using Plugin.App.Enums;
using System;

namespace Plugin.App.Models
{
    /// <summary>
    /// Сущность статуса заказа
    /// </summary>
    public class EntityOrderStatus
    {
        /// <summary>
        /// Идентификатор заказа
        /// </summary>
        public Guid OrderId { get; set; }

        /// <summary>
        /// Статус заказа
        /// </summary>
        public DeliveryOrderStatus? Status { get; set; }
    }
}
