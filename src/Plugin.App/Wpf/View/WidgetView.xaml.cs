/*
 * Code-behind of the widget window; its ReactiveUI ViewModel is simply the DataContext typed as
 * WidgetViewModel.
 */
using Plugin.App.Wpf.ViewModel.Widget;
using ReactiveUI;
using System.Windows;

namespace Plugin.App.Wpf.View
{
    /// <summary>
    /// Окно виджета
    /// </summary>
    public partial class WidgetView : Window, IViewFor<WidgetViewModel>
    {
        public WidgetView()
        {
            InitializeComponent();
        }

        public WidgetViewModel ViewModel
        {
            get => DataContext as WidgetViewModel;
            set => DataContext = value;
        }

        object IViewFor.ViewModel
        {
            get => ViewModel;
            // A non-null value of another type throws InvalidCastException; null passes through.
            set => ViewModel = (WidgetViewModel)value;
        }
    }
}
