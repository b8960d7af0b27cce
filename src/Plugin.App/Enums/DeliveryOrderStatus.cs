namespace Plugin.App.Enums
{
    /// <summary>
    /// Статус заказа доставки
    /// </summary>
    public enum DeliveryOrderStatus
    {
        /// <summary>
        /// Новый
        /// </summary>
        New,

        /// <summary>
        /// Готовится
        /// </summary>
        Pending,

        /// <summary>
        /// Просрочен
        /// </summary>
        Overdue
    }
}
