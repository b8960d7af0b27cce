/*
 * Checks the static event streams of RxPluginEventHelper. ChangeOrderStatus on a Guid publishes an
 * EntityOrderListEvent with its event type, order id and status. NavigateOrderView on an order
 * publishes an EntityPluginViewEvent carrying the same instances and values it was given.
 */
using Plugin.App.Enums;
using Plugin.App.Helpers;
using Plugin.App.Models;
using Resto.Front.Api.Data.Orders;
using System;
using System.Collections.Generic;
using Xunit;

namespace Plugin.App.Tests
{
    public class RxPluginEventHelperTests
    {
        [Fact]
        public void ChangeOrderStatusPublishesStatusNewWhenNoneIsGiven()
        {
            var orderId = Guid.NewGuid();
            var events = new List<EntityOrderListEvent>();
            using (RxPluginEventHelper.ChangeOrderStatusEvent.Subscribe(events.Add))
            {
                // No status argument is passed, and the first assertion expects the published
                // status to be DeliveryOrderStatus.New.
                orderId.ChangeOrderStatus(OrderListEventType.Add);
                orderId.ChangeOrderStatus(OrderListEventType.Update, DeliveryOrderStatus.Overdue);
            }

            Assert.Collection(events,
                added =>
                {
                    Assert.Equal(OrderListEventType.Add, added.EventType);
                    Assert.Equal(orderId, added.OrderStatusInfo.OrderId);
                    Assert.Equal(DeliveryOrderStatus.New, added.OrderStatusInfo.Status);
                },
                updated =>
                {
                    Assert.Equal(OrderListEventType.Update, updated.EventType);
                    Assert.Equal(DeliveryOrderStatus.Overdue, updated.OrderStatusInfo.Status);
                });
        }

        [Fact]
        public void NavigateOrderViewPublishesWhatItWasGiven()
        {
            var order = new DeliveryOrder();
            var cause = new DeliveryCancelCauseDto { Name = "Клиент отказался" };
            var events = new List<EntityPluginViewEvent<IDeliveryOrder>>();
            using (RxPluginEventHelper.ChangeOrderView.Subscribe(events.Add))
                order.NavigateOrderView(default, cause, 120, "Позвонить");

            var navigation = Assert.Single(events);
            // Assert.Same rather than Equal: the event must carry the very order and cause objects
            // that were passed in.
            Assert.Same(order, navigation.Entity);
            Assert.Same(cause, navigation.CancelCause);
            Assert.Equal(120, navigation.Height);
            Assert.Equal("Позвонить", navigation.Comment);
        }

        /// <summary>
        /// IDeliveryOrder declares no members, so an empty class is enough to serve as the
        /// navigated order.
        /// </summary>
        private class DeliveryOrder : IDeliveryOrder
        {
        }
    }
}
