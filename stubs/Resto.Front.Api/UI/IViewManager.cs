// Заглушка API iikoFront: только то, что вызывает плагин.
namespace Resto.Front.Api.UI
{
    /// <summary>
    /// Менеджер представлений терминала
    /// </summary>
    public interface IViewManager
    {
    }
}
