using Plugin.App.Enums;

namespace Plugin.App.Models
{
    /// <summary>
    /// Сущность для обработки событий
    /// </summary>
    public class EntityOrderListEvent
    {
        /// <summary>
        /// Тип изменения события
        /// </summary>
        public OrderListEventType EventType { get; set; }

        /// <summary>
        /// Информация о заказе после обновления
        /// </summary>
        public EntityOrderStatus OrderStatusInfo { get; set; }
    }
}
