// Заменитель iikoFront: делает его часть работы с плагином и не больше. Задаёт PluginContext.Operations,
// создаёт плагин, показывает кнопки меню плагинов, жмёт кнопку по номеру, пустая строка останавливает плагин.
using Plugin.App;
using Resto.Front.Api;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.UI;
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;

namespace FrontHost
{
    internal static class Program
    {
        private static void Main()
        {
            var operations = new HostOperations();
            PluginContext.Operations = operations;
            var plugin = new FrontPlugin();
            while (true)
            {
                for (var i = 0; i < operations.Buttons.Count; i++)
                    Console.WriteLine($"{i + 1}. {operations.Buttons[i].Caption}");
                Console.Write("Номер кнопки (пустая строка - выход): ");
                var line = Console.ReadLine();
                if (string.IsNullOrEmpty(line))
                    break;
                if (int.TryParse(line, out var number) && number >= 1 && number <= operations.Buttons.Count)
                    operations.Buttons[number - 1].Callback(new HostViewManager());
            }
            plugin.Dispose();
        }
    }

    /// <summary>
    /// Операции терминала: терминал - эта машина, кнопки меню плагинов - список
    /// </summary>
    internal class HostOperations : IOperationService, ITerminal
    {
        public List<(string Caption, Action<IViewManager> Callback)> Buttons { get; } = new List<(string, Action<IViewManager>)>();

        public Guid Id { get; } = Guid.NewGuid();

        public string Name => Environment.MachineName;

        public ITerminal GetHostTerminal() => this;

        public IDisposable AddButtonToPluginsMenu(string caption, Action<IViewManager> callback)
        {
            var button = (caption, callback);
            Buttons.Add(button);
            return Disposable.Create(() => Buttons.Remove(button));
        }
    }

    /// <summary>
    /// Менеджер представлений терминала
    /// </summary>
    internal class HostViewManager : IViewManager
    {
    }
}
