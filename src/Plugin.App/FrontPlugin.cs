/*
 * Loads the plugin into the host: it makes sure a WPF application and dispatcher exist, builds the
 * Autofac container of services, maps view models to their windows, adds a settings button to the
 * plugins menu and starts the widget service. If the host already has an Application, that one is
 * reused. Otherwise one is started on its own thread. Dispose undoes this: it removes the button,
 * disposes the container and shuts down the application only if this plugin started it.
 */
using Autofac;
using Plugin.App.Interfaces;
using Plugin.App.Models;
using Plugin.App.Services;
using Plugin.App.Wpf.View;
using Plugin.App.Wpf.ViewModel;
using Plugin.App.Wpf.ViewModel.Widget;
using Plugin.Sdk.Services;
using Plugin.Sdk.Wpf.Interfaces;
using Plugin.Sdk.Wpf.Services;
using ReactiveUI;
using Resto.Front.Api;
using Serilog;
using Splat;
using System;
using System.IO;
using System.Reactive.Concurrency;
using System.Threading;
using System.Windows;

namespace Plugin.App
{
    /// <summary>
    /// Плагин, который создаёт iikoFront
    /// </summary>
    public class FrontPlugin : IFrontPlugin
    {
        private readonly Application _application;
        private readonly IContainer _container;
        private readonly IDisposable _settingsButton;

        public FrontPlugin()
        {
            // _application stays null when the host already runs WPF, so Dispose never shuts down
            // an application it did not start.
            if (Application.Current == null)
                _application = StartApplication();
            // Must follow the check above, because Application.Current is read here; ReactiveUI's
            // main-thread work then goes to that dispatcher, which may be on the background thread
            // started below.
            RxApp.MainThreadScheduler = new DispatcherScheduler(Application.Current.Dispatcher);

            // The log and the configuration file both live in the plugin assembly's folder.
            var directory = Path.GetDirectoryName(typeof(FrontPlugin).Assembly.Location);
            var builder = new ContainerBuilder();
            builder.RegisterInstance<ILogger>(new LoggerConfiguration()
                .WriteTo.File(Path.Combine(directory, "Plugin.log"))
                .CreateLogger());
            // ExternallyOwned keeps the container from disposing the host's operations object in
            // Dispose.
            builder.RegisterInstance(PluginContext.Operations).As<IOperationService>().ExternallyOwned();
            builder.RegisterInstance(new RemoteConfigurationService<PluginConfiguration>(Path.Combine(directory, "PluginConfiguration.json")));
            builder.RegisterType<DialogService>().As<IDialogService>();
            builder.RegisterType<OrderService>().As<IOrderService>();
            builder.RegisterType<CauseService>().As<ICauseService>();
            builder.RegisterType<NotificationService>().As<INotificationService>();
            // SingleInstance makes every resolve, including each menu click, get the same view
            // service; the unmarked registrations above give a new object per resolve.
            builder.RegisterType<ViewService>().As<IViewService>().SingleInstance();
            builder.RegisterType<WidgetService>().As<IWidgetService>().SingleInstance();
            builder.RegisterType<WidgetSettingsViewModel>();
            _container = builder.Build();

            Locator.CurrentMutable.Register(() => new WidgetView(), typeof(IViewFor<WidgetViewModel>));
            Locator.CurrentMutable.Register(() => new WidgetSettingsView(), typeof(IViewFor<WidgetSettingsViewModel>));

            // The returned IDisposable removes the button again in Dispose; IViewService is
            // resolved anew on each click.
            _settingsButton = PluginContext.Operations.AddButtonToPluginsMenu("Настройки виджета доставки",
                viewManager => _container.Resolve<IViewService>().ShowConfiguration(viewManager));

            // Started last, once the container and the view mappings exist.
            _container.Resolve<IWidgetService>().Start();
        }

        /// <summary>
        /// Запускает WPF-приложение в своём STA-потоке и ждёт, пока оно заработает
        /// </summary>
        private static Application StartApplication()
        {
            Application application = null;
            using (var started = new ManualResetEventSlim())
            {
                var thread = new Thread(() =>
                {
                    // OnExplicitShutdown keeps the dispatcher running after the last window
                    // closes, until Dispose calls Shutdown.
                    application = new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
                    // Startup is raised from inside Run, so the event is set only once the
                    // dispatcher loop is running.
                    application.Startup += (sender, e) => started.Set();
                    application.Run();
                });
                // WPF requires an STA thread; IsBackground keeps it from holding the process open.
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                // Blocks until Startup, so Application.Current and the returned instance are ready
                // when the constructor goes on.
                started.Wait();
            }
            return application;
        }

        public void Dispose()
        {
            _settingsButton.Dispose();
            _container.Dispose();
            // Shutdown has to run on the application's own dispatcher thread, hence Invoke.
            _application?.Dispatcher.Invoke(() => _application.Shutdown());
        }
    }
}
