using Plugin.App.Enums;
using System;

namespace Plugin.App.Models
{
    /// <summary>
    /// Описывает событие изменения visibility в виджет
    /// </summary>
    public struct EntityPluginViewEvent<T> where T : class
    {
        /// <summary>
        /// As a struct it also has a default value that skips this constructor, leaving Entity,
        /// CancelCause and Comment null, State zero and Height 0.
        /// </summary>
        public EntityPluginViewEvent(T entity, OrderViewState state, DeliveryCancelCauseDto cancelCause, Double height, String comment)
        {
            Entity = entity;
            State = state;
            CancelCause = cancelCause;
            Height = height;
            Comment = comment;
        }

        /// <summary>
        /// Объект
        /// </summary>
        public T Entity { get; }

        /// <summary>
        /// На какую вкладку нужно перейти
        /// </summary>
        public OrderViewState State { get; }

        /// <summary>
        /// Текст из ComboBox
        /// </summary>
        public DeliveryCancelCauseDto CancelCause { get; }

        /// <summary>
        /// Высота при посадке
        /// </summary>
        public Double Height { get; }

        /// <summary>
        /// Комментарий
        /// </summary>
        public String Comment { get; }
    }
}
