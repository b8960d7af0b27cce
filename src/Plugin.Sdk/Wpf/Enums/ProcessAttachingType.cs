namespace Plugin.Sdk.Wpf.Enums
{
    /// <summary>
    /// Привязка окна
    /// </summary>
    public enum ProcessAttachingType
    {
        /// <summary>
        /// Отдельное окно поверх остальных
        /// </summary>
        Global
    }
}
