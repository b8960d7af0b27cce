// Заглушка API iikoFront: только то, что вызывает плагин.
namespace Resto.Front.Api.Data.Orders
{
    /// <summary>
    /// Заказ доставки
    /// </summary>
    public interface IDeliveryOrder
    {
    }
}
