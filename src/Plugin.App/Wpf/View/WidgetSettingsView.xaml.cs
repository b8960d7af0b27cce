/*
 * Code-behind of the settings window that exposes its DataContext as the ReactiveUI view model, so
 * the view locator and DialogService can attach a WidgetSettingsViewModel.
 */
using Plugin.App.Wpf.ViewModel;
using ReactiveUI;
using System.Windows;

namespace Plugin.App.Wpf.View
{
    /// <summary>
    /// Окно настроек виджета
    /// </summary>
    public partial class WidgetSettingsView : Window, IViewFor<WidgetSettingsViewModel>
    {
        public WidgetSettingsView()
        {
            InitializeComponent();
        }

        public WidgetSettingsViewModel ViewModel
        {
            // Gives null when DataContext holds anything else.
            get => DataContext as WidgetSettingsViewModel;
            set => DataContext = value;
        }

        object IViewFor.ViewModel
        {
            get => ViewModel;
            set => ViewModel = (WidgetSettingsViewModel)value;
        }
    }
}
