using Plugin.App.Enums;
using Plugin.App.Models;
using Resto.Front.Api.Data.Orders;
using System;
using System.Reactive.Subjects;

namespace Plugin.App.Helpers
{
    /// <summary>
    /// Класс содержит методы RX для обработки событий
    /// </summary>
    public static class RxPluginEventHelper
    {
        /// <summary>
        /// Источник преобразованых событий очереди
        /// </summary>
        public static readonly ISubject<EntityPluginViewEvent<IDeliveryOrder>> ChangeOrderView =
            new Subject<EntityPluginViewEvent<IDeliveryOrder>>();

        /// <summary>
        /// Источник событий для отслеживания смены статуса на заказе
        /// </summary>
        public static readonly ISubject<EntityOrderListEvent> ChangeOrderStatusEvent =
            new Subject<EntityOrderListEvent>();

        /// <summary>
        /// Флаг открыта ли вьюха
        /// </summary>
        public static readonly ISubject<Boolean> ViewIsOrderChanged =
            new BehaviorSubject<Boolean>(false);

        /// <summary>
        /// Источник статуса
        /// </summary>
        public static readonly ISubject<DeliveryOrderStatus> StatusToWidgetButton =
            new Subject<DeliveryOrderStatus>();

        /// <summary>
        /// Pushes the status to current StatusToWidgetButton subscribers only; a plain Subject
        /// keeps no value, so anyone subscribing later never sees it.
        /// </summary>
        public static void StatusButton(DeliveryOrderStatus deliveryOrderStatus)
        {
            StatusToWidgetButton.OnNext(deliveryOrderStatus);
        }

        /// <summary>
        /// Меняет статус заказа
        /// </summary>
        public static void ChangeOrderStatus(
            this Guid orderId,
            OrderListEventType eventType,
            DeliveryOrderStatus? status = DeliveryOrderStatus.New)
        {
            // When status is omitted it is New; an explicit null is sent as a null Status.
            // Subscribers run synchronously on the caller's thread.
            ChangeOrderStatusEvent.OnNext(new EntityOrderListEvent()
            {
                OrderStatusInfo = new EntityOrderStatus()
                {
                    OrderId = orderId,
                    Status = status
                },
                EventType = eventType
            });
        }

        /// <summary>
        /// Перенаправляет окно на другую вкладку
        /// </summary>
        /// <param name="order"></param>
        /// <param name="state"></param>
        public static void NavigateOrderView(
            this IDeliveryOrder order,
            OrderViewState state,
            DeliveryCancelCauseDto cancelCause = null,
            Double height = 0,
            String comment = null)
        {
            // Optional arguments are passed through unchanged, so subscribers must accept a null
            // cancel cause or comment and a height of 0.
            ChangeOrderView.OnNext(
                new EntityPluginViewEvent<IDeliveryOrder>(order, state: state, cancelCause: cancelCause, height: height, comment: comment)
            );
        }
    }
}
