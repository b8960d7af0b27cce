using Plugin.App.Enums;
using Resto.Front.Api.Data.Orders;
using System;

namespace Plugin.App.Models
{
    /// <summary>
    /// Модель отображания заказов на текущей смене
    /// </summary>
    public class OrderDto
    {
        /// <summary>
        /// Идентификатор заказа
        /// </summary>
        public Guid OrderId { get; set; }

        /// <summary>
        /// iiko orderinfo
        /// </summary>
        public IDeliveryOrder Order { get; set; }

        /// <summary>
        /// Состояние заказа в плагине
        /// </summary>
        public OrderViewState State { get; set; }

        /// <summary>
        /// Вьюмодель
        /// </summary>
        public Object OrderVM { get; set; }
    }
}
