using Plugin.App.Enums;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Resto.Front.Api.Data.Organization;
using System;
using System.Collections.ObjectModel;

namespace Plugin.App.Models
{
    /// <summary>
    /// Reactive model of one delivery order. Each [Reactive] property raises change notifications,
    /// so bound views refresh when a value is set, including when DishList is replaced.
    /// </summary>
    public class OrderModel : ReactiveObject
    {
        /// <summary>
        /// Статус заказа
        /// </summary>
        [Reactive] public DeliveryOrderStatus Status { get; set; }

        /// <summary>
        /// Сумма заказа
        /// </summary>
        [Reactive] public Decimal OrderSum { get; set; }

        /// <summary>
        /// Оплачен ли заказ
        /// </summary>
        [Reactive] public Boolean IsPaymentOrder { get; set; }

        /// <summary>
        /// Тип заказа
        /// </summary>
        [Reactive] public OrderServiceTypes DeliveryType { get; set; }

        /// <summary>
        /// Источник заказа
        /// </summary>
        [Reactive] public Uri DeliverySource { get; set; }

        /// <summary>
        /// Доставка своя
        /// </summary>
        [Reactive] public Boolean IsOwnDelivery { get; set; }

        /// <summary>
        /// Время создания заказа
        /// </summary>
        [Reactive] public DateTime CreateTimeOrder { get; set; }

        /// <summary>
        /// Зона доставки
        /// </summary>
        [Reactive] public String DeliveryZone { get; set; }

        /// <summary>
        /// Комментарий с Iiko
        /// </summary>
        [Reactive] public String Comment { get; set; }

        /// <summary>
        /// Номер заказа
        /// </summary>
        [Reactive] public Int32 OrderNumber { get; set; }

        /// <summary>
        /// Время доставки
        /// </summary>
        [Reactive] public TimeSpan Duration { get; set; }

        /// <summary>
        /// Шаг полезного времени
        /// </summary>
        [Reactive] public Int32 StepTimeTransfer { get; set; }

        /// <summary>
        /// Идентификатор заказа
        /// </summary>
        [Reactive] public Guid OrderId { get; set; }

        /// <summary>
        /// Список блюд
        /// </summary>
        [Reactive] public ObservableCollection<OrderDishDto> DishList { get; set; }

        /// <summary>
        /// Полезное время
        /// </summary>
        [Reactive] public TimeSpan TimeTransfer { get; set; }

        /// <summary>
        /// DishList is created here, so it is never null after construction and dishes can be added
        /// right away. Replacing the whole collection also notifies the view.
        /// </summary>
        public OrderModel()
        {
            DishList = new ObservableCollection<OrderDishDto>();
        }

        /// <summary>
        /// Ожидаемое время доставки
        /// </summary>
        [Reactive] public DateTime ExpectedDeliverTime { get; set; }
    }
}
