using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;

namespace Plugin.App.Models
{
    /// <summary>
    /// Модель блюда
    /// </summary>
    public class OrderDishDto : ReactiveObject
    {
        /// <summary>
        /// Идентификатор позиции
        /// </summary>
        [Reactive] public Guid PositionId { get; set; }

        /// <summary>
        /// Идентификатор блюда
        /// </summary>
        [Reactive] public Guid ProductId { get; set; }

        /// <summary>
        /// Флаг для выбраного блюда
        /// </summary>
        [Reactive] public Boolean IsCheckedDish { get; set; }

        /// <summary>
        /// Имя блюда
        /// </summary>
        [Reactive] public String NameDish { get; set; }

        /// <summary>
        /// Модификации
        /// </summary>
        [Reactive] public String Modifications { get; set; }

        /// <summary>
        /// Количество
        /// </summary>
        [Reactive] public Decimal Count { get; set; }

        /// <summary>
        /// Единица измерения
        /// </summary>
        [Reactive] public String MeasuringUnitName { get; set; }

        /// <summary>
        /// Цена
        /// </summary>
        [Reactive] public Decimal Price { get; set; }

        /// <summary>
        /// Общая сумма
        /// </summary>
        [Reactive] public Decimal ResultSum { get; set; }
    }
}
