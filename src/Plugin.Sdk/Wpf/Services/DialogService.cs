/*
 * Opens a modal window for a view model on the WPF UI thread. The view model is resolved in a
 * child Autofac scope with the caller's parameters plus a new AppRouterScreen. ReactiveUI's view
 * locator then finds its window, which is centred on the given screen rectangle.
 */
using Autofac;
using Autofac.Core;
using Plugin.Sdk.Wpf.Enums;
using Plugin.Sdk.Wpf.Interfaces;
using Plugin.Sdk.Wpf.ViewModels;
using ReactiveUI;
using Splat;
using System.Linq;
using System.Windows;

namespace Plugin.Sdk.Wpf.Services
{
    /// <summary>
    /// Сервис диалоговых окон
    /// </summary>
    public class DialogService : IDialogService
    {
        private readonly ILifetimeScope _scope;

        public DialogService(ILifetimeScope scope)
        {
            _scope = scope;
        }

        public void ShowDialog<TViewModel>(ProcessAttachingType attachingType, Rect screen, params Parameter[] parameters)
        {
            // InvokeAsync queues the work, so the caller returns before the dialog opens or
            // closes.
            Application.Current.Dispatcher.InvokeAsync(() =>
            {
                var routerScreen = new AppRouterScreen();
                // ShowDialog blocks until the window closes, so the scope and what it resolved are
                // disposed only after that.
                using (var scope = _scope.BeginLifetimeScope())
                {
                    var viewModel = scope.Resolve<TViewModel>(parameters.Append(TypedParameter.From<IScreen>(routerScreen)));
                    var view = (Window)Locator.Current.GetService<IViewLocator>().ResolveView(viewModel);
                    ((IViewFor)view).ViewModel = viewModel;
                    routerScreen.View = view;

                    view.WindowStartupLocation = WindowStartupLocation.Manual;
                    // E.g. screen Left 0 and Width 1920 with a view Width of 800 gives Left 560.
                    view.Left = screen.Left + (screen.Width - view.Width) / 2;
                    view.Top = screen.Top + (screen.Height - view.Height) / 2;
                    // Only Global attaching keeps the window above others.
                    view.Topmost = attachingType == ProcessAttachingType.Global;
                    view.ShowDialog();
                }
            });
        }
    }
}
