using Plugin.App.Interfaces;

namespace Plugin.App.Services
{
    /// <summary>
    /// Сервис заказов
    /// </summary>
    public class OrderService : IOrderService
    {
    }
}
