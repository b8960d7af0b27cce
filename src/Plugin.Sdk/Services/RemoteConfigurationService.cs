using Newtonsoft.Json;
using System;
using System.IO;
using System.Reactive.Subjects;

namespace Plugin.Sdk.Services
{
    /// <summary>
    /// Сервис конфигурации, которая хранится в JSON-файле и может быть заменена извне
    /// </summary>
    public class RemoteConfigurationService<T> : IDisposable where T : class, new()
    {
        private readonly string _path;
        private readonly FileSystemWatcher _watcher;
        private readonly Subject<T> _changed = new Subject<T>();

        /// <param name="path">Путь к файлу конфигурации</param>
        public RemoteConfigurationService(string path)
        {
            _path = Path.GetFullPath(path);
            _watcher = new FileSystemWatcher(Path.GetDirectoryName(_path), Path.GetFileName(_path));
            _watcher.Changed += (sender, e) => Publish();
            _watcher.Created += (sender, e) => Publish();
            _watcher.Renamed += (sender, e) => Publish();
            _watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Конфигурация после каждого изменения файла
        /// </summary>
        public IObservable<T> Changed => _changed;

        /// <summary>
        /// Текущая конфигурация, без файла - по умолчанию
        /// </summary>
        public T Get()
        {
            return File.Exists(_path)
                ? JsonConvert.DeserializeObject<T>(File.ReadAllText(_path)) ?? new T()
                : new T();
        }

        /// <summary>
        /// Сохраняет конфигурацию в файл
        /// </summary>
        public void Save(T configuration)
        {
            File.WriteAllText(_path, JsonConvert.SerializeObject(configuration, Formatting.Indented));
        }

        /// <summary>
        /// Читает изменённый файл и публикует конфигурацию
        /// </summary>
        private void Publish()
        {
            lock (_changed)
            {
                try
                {
                    var configuration = JsonConvert.DeserializeObject<T>(File.ReadAllText(_path));
                    if (configuration != null)
                        _changed.OnNext(configuration);
                }
                catch (Exception ex) when (ex is IOException || ex is JsonException)
                {
                    // Файл ещё пишется: его прочтёт следующее событие
                }
            }
        }

        public void Dispose()
        {
            _watcher.Dispose();
            _changed.OnCompleted();
        }
    }
}
