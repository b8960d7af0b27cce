namespace Plugin.App.Enums
{
    /// <summary>
    /// Вкладка окна заказа
    /// </summary>
    public enum OrderViewState
    {
    }
}
