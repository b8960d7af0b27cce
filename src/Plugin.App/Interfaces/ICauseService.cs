namespace Plugin.App.Interfaces
{
    /// <summary>
    /// Сервис причин отмены
    /// </summary>
    public interface ICauseService
    {
    }
}
