using Plugin.App.Interfaces;

namespace Plugin.App.Services
{
    /// <summary>
    /// Сервис причин отмены
    /// </summary>
    public class CauseService : ICauseService
    {
    }
}
