namespace Plugin.App.Models
{
    /// <summary>
    /// Расширеная модель конфигурации плагина
    /// </summary>
    public class PluginExtensionConfig
    {
        /// <summary>
        /// Путь к API
        /// </summary>
        public string IikoWebServer { get; set; }
    }
}
