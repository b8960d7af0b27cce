namespace Plugin.App.Enums
{
    /// <summary>
    /// Тип изменения в списке заказов
    /// </summary>
    public enum OrderListEventType
    {
        /// <summary>
        /// Добавлен
        /// </summary>
        Add,

        /// <summary>
        /// Обновлён
        /// </summary>
        Update,

        /// <summary>
        /// Удалён
        /// </summary>
        Remove
    }
}
