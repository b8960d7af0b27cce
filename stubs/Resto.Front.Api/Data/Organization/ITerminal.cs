// Заглушка API iikoFront: только то, что вызывает плагин.
using System;

namespace Resto.Front.Api.Data.Organization
{
    /// <summary>
    /// Терминал
    /// </summary>
    public interface ITerminal
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Имя
        /// </summary>
        string Name { get; }
    }

    /// <summary>
    /// Тип обслуживания заказа
    /// </summary>
    public enum OrderServiceTypes
    {
    }
}
