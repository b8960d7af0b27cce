namespace Plugin.App.Models
{
    /// <summary>
    /// Settings read through RemoteConfigurationService. The initializers give a status change 10
    /// minutes before order time, transfer steps of 15, and IsUsagePlugin true. WidgetService reads
    /// IsUsagePlugin at start and on every change to show or close the widget.
    /// </summary>
    public class PluginConfiguration
    {
        /// <summary>
        /// Источник доставок из яндекс еды
        /// </summary>
        public string YandexEatSource { get; set; }

        /// <summary>
        /// Источник доставок из Деливери клаб
        /// </summary>
        public string DeliveryClubSource { get; set; }

        /// <summary>
        /// Источник доставок из своей
        /// </summary>
        public string OwnDeliverySource { get; set; }

        /// <summary>
        /// Источник доставок из другие
        /// </summary>
        public string OtherSource { get; set; }

        /// <summary>
        /// Включить уведомление
        /// </summary>
        public bool IsEnableSoundNotification { get; set; }

        /// <summary>
        /// За сколько минут до OrderTime меняется статус
        /// </summary>
        public int MinutesToChangeStatus { get; set; } = 10;

        /// <summary>
        /// На сколько увеличивается фактическое время доставки
        /// </summary>
        public int StepTimeTransferDelivery { get; set; } = 15;

        /// <summary>
        /// На сколько увеличивается фактическое время доставки по предзаказам
        /// </summary>
        public int StepTimeTransferPreorder { get; set; } = 15;

        /// <summary>
        /// Режим Дебаг
        /// </summary>
        public bool IsDebug { get; set; }

        /// <summary>
        /// Статус плагина
        /// </summary>
        public bool IsUsagePlugin { get; set; } = true;
    }
}
