/*
 * Backs the plugin settings window. It loads a PluginConfiguration from the remote configuration
 * service and copies its fields into editable reactive properties. When the accept command runs,
 * it saves a new configuration built from those properties and closes the window. The Settings
 * subscription is created before Settings is assigned, so the initial load fills the fields
 * through the same path as any later assignment. Disposal ends that subscription and clears
 * Settings.
 */
using System;
using System.Linq.Expressions;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Controls;
using Plugin.App.Models;
using Plugin.App.Wpf.Extension;
using Plugin.App.Wpf.Resources.Localization;
using Plugin.Sdk.Services;
using Plugin.Sdk.Wpf.ViewModels;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Resto.Front.Api.UI;
using Resto.Front.Api.Data;
using Resto.Front.Api.Data.Orders;
using Serilog;
using Splat;

namespace Plugin.App.Wpf.ViewModel;

public class WidgetSettingsViewModel : ReactiveObject, IRoutableViewModel, IEnableLogger, IDisposable
{
    /// <summary>
    /// Менеджер представлений
    /// </summary>
    [Reactive] public IViewManager ViewManager { get; set; }

    /// <summary>
    /// Текущий Dispatcher
    /// </summary>
    private Dispatcher? Dispatcher => (HostScreen as AppRouterScreen)?.View.Dispatcher;

    /// <summary>
    /// QR-код
    /// </summary>
    [Reactive] public DrawingImage QrCode { get; set; }
    /// <summary>
    /// Модель
    /// </summary>
    [Reactive] public PluginConfiguration? Settings { get; set; }
    /// <summary>
    /// Интервал перемещения предзаказов в заказы
    /// </summary>
    [Reactive] public int MinutesToChangeStatus { get; set; }
    /// <summary>
    /// Сдвиг времени перевода в доставке
    /// </summary>
    [Reactive] public int StepTimeTransferDelivery { get; set; }
    /// <summary>
    /// Сдвиг времени перевода в предзаказы
    /// </summary>
    [Reactive] public int StepTimeTransferPreorder { get; set; }
    /// <summary>
    /// Yandex Eda
    /// </summary>
    [Reactive] public string? YandexEatSource { get; set; }
    /// <summary>
    /// Delivery Club
    /// </summary>
    [Reactive] public string? DeliveryClubSource { get; set; }
    /// <summary>
    /// Свои курьеры
    /// </summary>
    [Reactive] public string? OwnDeliverySource { get; set; }
    /// <summary>
    /// Другие сервисы
    /// </summary>
    [Reactive] public string? OtherSource { get; set; }
    /// <summary>
    /// Включение и выключение звука оповещения
    /// </summary>
    [Reactive] public bool IsEnableSoundNotification { get; set; }

    private readonly CompositeDisposable _disposable = new();

    /// <summary>
    /// Кнопка подтверждения сохранения настроек
    /// </summary>
    private readonly ReactiveCommand<Unit, Unit> _acceptSettingsCommand;

    /// <summary>
    /// Сервис конфигураций
    /// </summary>
    private readonly RemoteConfigurationService<PluginConfiguration> _configurationService;
    /// <summary>
    /// Логер
    /// </summary>
    private readonly ILogger _logger;

    public WidgetSettingsViewModel(IScreen screen, ILogger logger,
        RemoteConfigurationService<PluginConfiguration> configurationService, IViewManager viewManager)
    {
        ViewManager = viewManager;
        _logger = logger;
        _configurationService = configurationService;

        this.HostScreen = screen;

        // WhenAnyValue emits the current value and each later assignment. Null values, such as the
        // one set during Dispose, are skipped, so the edit fields keep their last values.
        this.WhenAnyValue(x => x.Settings)
            .Where(x => x != null)
            .Subscribe(model =>
            {
                MinutesToChangeStatus = model.MinutesToChangeStatus;
                YandexEatSource = model.YandexEatSource;
                DeliveryClubSource = model.DeliveryClubSource;
                OwnDeliverySource = model.OwnDeliverySource;
                OtherSource = model.OtherSource;
                IsEnableSoundNotification = model.IsEnableSoundNotification;
                StepTimeTransferDelivery = model.StepTimeTransferDelivery;
                StepTimeTransferPreorder = model.StepTimeTransferPreorder;
                // The QR image is regenerated from the localized link text each time a non-null
                // Settings value arrives.
                QrCode = Resources.Localization.Setting.LinkQrCode.GetQrCode(72);
            })
            .DisposeWith(_disposable);

        // Assigning Settings here, after the subscription exists, is what fills the edit fields
        // when the window opens.
        Settings = configurationService.Get();

        // CreateFromObservable calls AcceptSettings on each execution, so every click saves a
        // configuration built from the field values current at that moment.
        _acceptSettingsCommand = ReactiveCommand.CreateFromObservable(AcceptSettings);
    }

    /// <summary>
    /// Действие сохранения настроек
    /// </summary>
    private IObservable<Unit> AcceptSettings()
    {
        return Observable.StartAsync(() =>
        {
            // A new PluginConfiguration is built instead of changing Settings, so Settings keeps
            // the values loaded at open. IsDebug and IsUsagePlugin are not edited in this window
            // and are copied over unchanged from Settings.
            _configurationService?.Save(new PluginConfiguration
            {
                OtherSource = OtherSource,
                DeliveryClubSource = DeliveryClubSource,
                OwnDeliverySource = OwnDeliverySource,
                YandexEatSource = YandexEatSource,
                IsEnableSoundNotification = IsEnableSoundNotification,
                MinutesToChangeStatus = MinutesToChangeStatus,
                StepTimeTransferPreorder = StepTimeTransferPreorder,
                StepTimeTransferDelivery = StepTimeTransferDelivery,
                IsDebug = Settings.IsDebug,
                IsUsagePlugin = Settings.IsUsagePlugin
            });
            // The window is closed through its own dispatcher, after Save has returned. If the
            // host is not an AppRouterScreen, Dispatcher is null and the window stays open.
            Dispatcher?.Invoke(CloseOnClick);
            return Task.CompletedTask;
        });
    }

    /// <summary>
    /// Кнопка подтверждения сохранения настроек
    /// </summary>
    public ICommand AcceptSettingsCommand => _acceptSettingsCommand;

    #region Base methods

    public void Dispose()
    {
        Dispose(true);
        // Once managed resources have been released, the finalizer has nothing left to do and is
        // skipped.
        GC.SuppressFinalize(this);
    }

    #region Disposing

    private bool _disposedValue;

    protected virtual void Dispose(bool disposing)
    {
        // The flag makes any repeated Dispose call a no-op.
        if (!_disposedValue)
        {
            // Managed disposables are touched only on the explicit Dispose path, because during
            // finalization they may already have been finalized.
            if (disposing)
            {
                _disposable?.Dispose();
            }

            // This null assignment reaches the constructor's subscription, but the Where filter
            // ignores it, so the edit fields are not cleared.
            Settings = null;
            _disposedValue = true;
        }
    }

    ~WidgetSettingsViewModel()
    {
        Dispose(false);
    }
    #endregion

    /// <summary>
    /// Fixed route segment that identifies this view model in ReactiveUI routing.
    /// </summary>
    public string UrlPathSegment => "WidgetSettingsViewModel";

    public IScreen HostScreen { get; }

    #endregion

    /// <summary>
    /// Закрыть окно после сохранения настроек
    /// </summary>
    private void CloseOnClick()
    {
        (HostScreen as AppRouterScreen)?.View?.Close();
    }
}
