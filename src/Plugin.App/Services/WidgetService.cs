/*
 * Keeps the widget window and the terminal's started flag in step with the plugin's enabled
 * setting in remote configuration. Start applies the current setting at once: it shows the widget
 * if enabled, publishes the flag to ViewIsOrderChanged and sets the terminal flag. It then
 * subscribes to configuration changes, and StatusHandler opens or closes the widget only when the
 * flag actually differs from IsActivated. Stop and Dispose mark the terminal as not started, and
 * Dispose also ends the configuration subscription.
 */
using Plugin.App.Enums;
using Plugin.App.Helpers;
using Plugin.App.Interfaces;
using Plugin.App.Models;
using Plugin.App.Models.MQModel;
using Plugin.App.Wpf.Extension;
using Plugin.Sdk.Services;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Terminal = Plugin.App.Models.MQModel.Terminal;
using System.Collections.Generic;
using Resto.Front.Api;
using Serilog;

namespace Plugin.App.Services
{
    /// <summary>
    /// Сервис для виджета
    /// </summary>
    public class WidgetService : IWidgetService, IDisposable
    {
        private readonly ILogger _logger;
        private readonly IViewService _viewService;
        private readonly RemoteConfigurationService<PluginConfiguration> _configurationService;
        private readonly CompositeDisposable _disposable;
        private readonly Terminal _terminal;
        private readonly Random _random;

        public WidgetService(
            ILogger logger,
            IOperationService operationService,
            IViewService viewService,
            RemoteConfigurationService<PluginConfiguration> configurationService)
        {
            _logger = logger;
            _viewService = viewService;
            _configurationService = configurationService;
            _disposable = new CompositeDisposable();
            // The terminal is fetched once; its IsStarted flag then mirrors IsActivated.
            _terminal = operationService.GetMqTerminal();
            _random = new Random();
        }

        [Reactive] private bool IsActivated { get; set; }

        public void Start()
        {
            _logger?.Information("Starting widget service");
            // The first state is read directly, without the throttle that later changes pass
            // through.
            IsActivated = _configurationService.Get().IsUsagePlugin;
            if (IsActivated)
                _viewService.ShowWidget();

            // ViewIsOrderChanged is a BehaviorSubject, so later subscribers also receive this
            // value.
            RxPluginEventHelper.ViewIsOrderChanged.OnNext(IsActivated);

            // Null configurations are dropped, and only the last change in a one-second quiet
            // window is handled: three changes 200 ms apart give one call about a second after the
            // last.
            _configurationService.Changed
                .WhereNotNull()
                .Throttle(TimeSpan.FromSeconds(1))
                .Subscribe(config => StatusHandler(new KeyValuePair<string, object>("activePlugin", config.IsUsagePlugin)))
                .DisposeWith(_disposable);

            _terminal.IsStarted = IsActivated;
        }

        private void StatusHandler(KeyValuePair<string, object> value)
        {
            try
            {
                // Keys are compared ignoring case; any other key, or a non-bool value, is ignored.
                if (String.Equals(value.Key, "activePlugin", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (value.Value is bool viewIsOrder)
                    {
                        _logger?.Information($"[D] Initialize dish list. Count position - {_random.Next(0, viewIsOrder.GetHashCode())}");

                        // The flag is published on every change, even when the activation state
                        // stays the same.
                        RxPluginEventHelper.ViewIsOrderChanged.OnNext(viewIsOrder);

                        // Avoids reopening or reclosing the widget when some other setting changed
                        // and the flag stayed the same.
                        if (IsActivated == viewIsOrder) return;
                        if (viewIsOrder)
                        {
                            _viewService.ShowWidget();
                            IsActivated = viewIsOrder;
                        }
                        else
                        {
                            _viewService.CloseWidget();
                            IsActivated = viewIsOrder;
                        }
                        _terminal.IsStarted = IsActivated;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged here, so it does not escape into the configuration
                // subscription.
                _logger?.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Only marks the terminal as stopped; the widget and the subscription are left as they
        /// are.
        /// </summary>
        public void Stop()
        {
            _terminal.IsStarted = false;
        }

        ~WidgetService()
        {
            Dispose();
        }

        /// <summary>
        /// Marks the terminal stopped first, then disposes the configuration subscription.
        /// </summary>
        public void Dispose()
        {
            Stop();
            _disposable?.Dispose();
        }
    }
}
