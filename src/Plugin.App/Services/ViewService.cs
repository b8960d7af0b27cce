/*
 * Opens and closes the plugin's widget window and its settings dialog on the WPF dispatcher. The
 * constructor resolves every dependency from the given Autofac scope up front. ShowWidget takes a
 * WidgetViewModel from the Splat locator, or builds one from those dependencies, resolves its
 * view, keeps it in _widget and shows it modally. CloseWidget works only through that stored
 * window, so it has an effect only after ShowWidget has shown a window that is still loaded.
 */
using Autofac;
using Plugin.App.Interfaces;
using Plugin.App.Models;
using Plugin.App.Wpf.ViewModel;
using Plugin.App.Wpf.ViewModel.Widget;
using Plugin.Sdk.Services;
using Plugin.Sdk.Wpf.Enums;
using Plugin.Sdk.Wpf.Helpers;
using Plugin.Sdk.Wpf.Interfaces;
using ReactiveUI;
using Resto.Front.Api;
using Resto.Front.Api.UI;
using Serilog;
using Splat;
using System;
using System.Windows;

namespace Plugin.App.Services
{
    /// <summary>
    /// Сервис работы с вьюшками
    /// </summary>
    public class ViewService : IViewService
    {
        private readonly IDialogService _dialogService;
        private readonly ILogger _logger;
        private readonly IOperationService _operationService;
        private readonly IOrderService _orderService;
        private readonly ICauseService _causeService;
        private readonly INotificationService _notificationService;
        private readonly RemoteConfigurationService<PluginConfiguration> _configurationService;

        /// <summary>
        /// Переменная для хранения виджета
        /// </summary>
        private IViewFor _widget;

        /// <summary>
        /// All services are resolved here rather than per call; the same instances go into any
        /// WidgetViewModel that ShowWidget has to build itself.
        /// </summary>
        public ViewService(
            Autofac.ILifetimeScope scope)
        {
            _dialogService = scope.Resolve<IDialogService>();
            _causeService = scope.Resolve<ICauseService>();
            _orderService = scope.Resolve<IOrderService>();
            _notificationService = scope.Resolve<INotificationService>();
            _configurationService = scope.Resolve<RemoteConfigurationService<PluginConfiguration>>();
            _operationService = scope.Resolve <IOperationService>();
            _logger = scope.Resolve<ILogger>();
        }

        public void ShowConfiguration(IViewManager viewManager)
        {
            // The view manager goes in as an Autofac named parameter, so it reaches the view
            // model's constructor argument whose name is "viewManager".
            _dialogService.ShowDialog<WidgetSettingsViewModel>
                (ProcessAttachingType.Global
                , ScreenHelper.GetPrimaryScreen()
                , new Autofac.NamedParameter(nameof(viewManager), viewManager));
        }

        public void CloseWidget()
        {
            // Does nothing if there is no application or dispatcher, or if no widget has been
            // shown or it is no longer loaded.
            Application.Current?.Dispatcher?.InvokeAsync(async () =>
            {
                if (_widget is Window window && window.IsLoaded)
                {
                    // Setting DialogResult on a window opened with ShowDialog closes it and makes
                    // ShowDialog return.
                    window.Dispatcher?.InvokeAsync(() => window.DialogResult = true);
                }
            });
        }

        public void ShowWidget()
        {
            Application.Current?.Dispatcher.InvokeAsync(async () =>
            {
                try
                {
                    // A view model registered with the Splat locator wins; the services from the
                    // constructor are used only when none is registered.
                    var viewModel = Locator.Current.GetService<WidgetViewModel>()
                         ?? new WidgetViewModel(
                                logger: _logger,
                                operationService: _operationService,
                                orderService: _orderService,
                                causeService: _causeService,
                                notificationService: _notificationService,
                                configuration: _configurationService
                            );

                    var view = Locator.Current.GetService<IViewLocator>().ResolveView(viewModel);

                    if (view is Window window)
                    {
                        // Stored before ShowDialog blocks, so CloseWidget can reach this window
                        // while it is open.
                        _widget = view;

                        view.ViewModel = viewModel;
                        window.ShowDialog();
                    }
                    else
                        throw new Exception("ViewModel does not have associated Window");
                }
                catch (Exception ex)
                {
                    // A failure, including a view that is not a Window, is only logged and never
                    // reaches the caller.
                    _logger?.Error(ex, ex.Message);
                }
            });
        }
    }
}
