using Plugin.App.Enums;
using System;

namespace Plugin.App.Models
{
    /// <summary>
    /// Модель для причин отмены онлайн доставки
    /// </summary>
    public class DeliveryCancelCauseDto
    {
        public Guid Id { get; set; }

        public String Name { get; set; }

        public Boolean IsVisible { get; set; }

        public Boolean IsVirtual { get; set; }

        /// <summary>
        /// Same OrderViewState type that NavigateOrderView takes as its target state.
        /// </summary>
        public OrderViewState NavigateTo { get; set; }
    }
}
