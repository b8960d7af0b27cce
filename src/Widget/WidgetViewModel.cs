/*
 * View model of the delivery widget window. It holds a status panel and copies each status
 * published on RxPluginEventHelper.StatusToWidgetButton into Status.
 */
using System;
using Plugin.App.Enums;
using Plugin.App.Helpers;
using Plugin.App.Interfaces;
using Plugin.App.Models;
using Plugin.Sdk.Services;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Resto.Front.Api;

namespace Plugin.App.Wpf.ViewModel.Widget;

public class WidgetViewModel : ReactiveObject
{
    /// <summary>
    /// Панель статусов
    /// </summary>
    public StatusPanelViewModel StatusPanel { get; }

    /// <summary>
    /// Статус для кнопки виджета
    /// </summary>
    [Reactive] public DeliveryOrderStatus Status { get; set; }

    public WidgetViewModel(ILogger logger, IOperationService operationService, IOrderService orderService,
        ICauseService causeService, INotificationService notificationService,
        RemoteConfigurationService<PluginConfiguration> configuration)
    {
        StatusPanel = new StatusPanelViewModel();
        // Assigning Status raises a property change, because [Reactive] makes the setter notify.
        RxPluginEventHelper.StatusToWidgetButton.Subscribe(status => Status = status);
    }
}
