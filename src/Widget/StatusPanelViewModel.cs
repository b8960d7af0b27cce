/*
 * Keeps a list of order status entries in step with order list events and publishes a count for
 * each status plus one overall status. Each non-null event from
 * RxPluginEventHelper.ChangeOrderStatusEvent is applied on the dispatcher captured at
 * construction. The event adds, replaces or removes the entry with the same OrderId. Every change
 * to the list makes the Connect subscription recount all four counters. After each event,
 * StatusInfo picks the highest-priority status present and passes it to
 * RxPluginEventHelper.StatusButton.
 */
using System;
using System.Linq;
using ReactiveUI;
using Plugin.App.Models;
using Plugin.App.Enums;
using Plugin.App.Helpers;
using Plugin.App.Services;
using ReactiveUI.Fody.Helpers;
using DynamicData;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Threading;
using Plugin.Sdk.Wpf.ViewModels;
using Splat;

namespace Plugin.App.Wpf.ViewModel.Widget;

public class StatusPanelViewModel : ReactiveObject, IRoutableViewModel, IEnableLogger
{
    /// <summary>
    /// Текущий Dispatcher
    /// </summary>
    private readonly Dispatcher? _dispatcher;

    /// <summary>
    /// Колличество заказов
    /// </summary>
    [Reactive] public int CountOrders { get; set; }
    /// <summary>
    /// Новые заказы
    /// </summary>
    [Reactive] public int CountNewOrders { get; set; }
    /// <summary>
    /// Готовятся
    /// </summary>
    [Reactive] public int CountPendingOrders { get; set; }
    /// <summary>
    /// Просрочено
    /// </summary>
    [Reactive] public int CountOverdueOrders { get; set; }

    private readonly CompositeDisposable _disposable = new();
    /// <summary>
    /// Коллекция заказов
    /// </summary>
    private readonly SourceList<EntityOrderStatus> _statusDeliveryCollection = new();

    public StatusPanelViewModel()
    {
        // Dispatcher.CurrentDispatcher belongs to the constructing thread, so every later list
        // update is marshalled back to the thread that built this object, normally the UI thread.
        _dispatcher = Dispatcher.CurrentDispatcher;

        // Each change set triggers a full recount over Items rather than applying the delta. For
        // example, entries with statuses New, New, Overdue give CountOrders 3, CountNewOrders 2,
        // CountPendingOrders 0 and CountOverdueOrders 1. Statuses other than these three count
        // only toward CountOrders.
        _statusDeliveryCollection.Connect().Subscribe(set =>
        {
            CountOrders = _statusDeliveryCollection.Count;
            CountNewOrders = _statusDeliveryCollection.Items.Count(entity => entity.Status == DeliveryOrderStatus.New);
            CountPendingOrders =
                _statusDeliveryCollection.Items.Count(entity => entity.Status == DeliveryOrderStatus.Pending);
            CountOverdueOrders =
                _statusDeliveryCollection.Items.Count(entity => entity.Status == DeliveryOrderStatus.Overdue);
        });

        // Null events are filtered out here, so the handler reads orderListEvent without its own
        // null check.
        RxPluginEventHelper.ChangeOrderStatusEvent.Where(q => q != null)
            .Subscribe(ChangeOrderStatusHandler)
            .DisposeWith(_disposable);
    }

    /// <summary>
    /// Обработчик события
    /// </summary>
    /// <param name="orderListEvent"></param>
    private void ChangeOrderStatusHandler(EntityOrderListEvent orderListEvent)
    {
        // Invoke runs synchronously on the captured dispatcher, so the list is changed on one
        // thread only, and the handler returns after the change and the status update are done.
        _dispatcher?.Invoke(() =>
        {
            EntityOrderStatus? statusEntity = null;
            // Add works as an upsert: an entry with the same OrderId is replaced instead of
            // duplicated, so each OrderId appears at most once in the list.
            if (orderListEvent.EventType == OrderListEventType.Add)
            {
                statusEntity =
                    _statusDeliveryCollection.Items.FirstOrDefault(entity =>
                        entity.OrderId == orderListEvent.OrderStatusInfo.OrderId);
                if (statusEntity == null)
                {
                    _statusDeliveryCollection.Add(orderListEvent.OrderStatusInfo);
                }
                else
                {
                    _statusDeliveryCollection.Replace(statusEntity, orderListEvent.OrderStatusInfo);
                }
            }

            // An Update for an OrderId that is not in the list is ignored, so an update never
            // inserts an entry.
            if (orderListEvent.EventType == OrderListEventType.Update)
            {
                statusEntity =
                    _statusDeliveryCollection.Items.FirstOrDefault(entity =>
                        entity.OrderId == orderListEvent.OrderStatusInfo.OrderId);
                if (statusEntity != null)
                {
                    _statusDeliveryCollection.Replace(statusEntity, orderListEvent.OrderStatusInfo);
                }
            }

            // A Remove for an unknown OrderId changes nothing.
            if (orderListEvent.EventType == OrderListEventType.Remove)
            {
                statusEntity =
                    _statusDeliveryCollection.Items.FirstOrDefault(entity =>
                        entity.OrderId == orderListEvent.OrderStatusInfo.OrderId);
                if (statusEntity != null)
                {
                    _statusDeliveryCollection.Remove(statusEntity);
                }
            }

            // Recomputed after every event, including events that left the list unchanged.
            StatusInfo();
        });
    }

    /// <summary>
    /// Приоритет статуса
    /// </summary>
    private void StatusInfo()
    {
        _dispatcher?.Invoke(() =>
        {
            // Priority is Overdue, then Pending, then New, and the first match returns early. An
            // empty list, or one with no Overdue or Pending entry, reports New.
            if (_statusDeliveryCollection.Items.Any(entity => entity.Status == DeliveryOrderStatus.Overdue))
            {
                RxPluginEventHelper.StatusButton(DeliveryOrderStatus.Overdue);
                return;
            }

            if (_statusDeliveryCollection.Items.Any(entity => entity.Status == DeliveryOrderStatus.Pending))
            {
                RxPluginEventHelper.StatusButton(DeliveryOrderStatus.Pending);
                return;
            }
            RxPluginEventHelper.StatusButton(DeliveryOrderStatus.New);
        });
    }

    /// <summary>
    /// Путь страницы роутинга
    /// </summary>
    public string UrlPathSegment => "StatusPanelViewModel";
    /// <summary>
    /// Создает роутинг для текущий страницы
    /// </summary>
    public IScreen HostScreen { get; }
}
