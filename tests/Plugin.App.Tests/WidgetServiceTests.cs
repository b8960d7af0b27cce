/*
 * Drives WidgetService through a real RemoteConfigurationService and counts how often it shows and
 * closes the widget. Start shows it once, and saving IsUsagePlugin false closes it and publishes
 * false on ViewIsOrderChanged. A second false save publishes false again without another close,
 * and saving true shows the widget again. Test parallelization is disabled for the assembly, so
 * tests that share the static RxPluginEventHelper streams run one at a time.
 */
using Plugin.App.Helpers;
using Plugin.App.Interfaces;
using Plugin.App.Models;
using Plugin.App.Services;
using Plugin.Sdk.Services;
using Resto.Front.Api;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.UI;
using System;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plugin.App.Tests
{
    public class WidgetServiceTests
    {
        [Fact]
        public async Task SavedConfigurationSwitchesWidgetOffAndOnOnce()
        {
            using var directory = new TempDirectory();
            using var configuration = new RemoteConfigurationService<PluginConfiguration>(directory.File("config.json"));
            var views = new RecordingViewService();
            using var service = new WidgetService(null, new HostOperations(), views, configuration);

            service.Start();
            Assert.Equal(1, views.Shown);

            configuration.Save(new PluginConfiguration { IsUsagePlugin = false });
            // The save reaches the service through the file watcher on another thread, so the test
            // polls instead of asserting at once.
            await WaitFor(() => views.Closed == 1);
            Assert.False(await RxPluginEventHelper.ViewIsOrderChanged.FirstAsync());

            // Skip(1) discards the first value this subscription receives, so the assertion sees a
            // later one. The subscription is made before the second save so that its value is not
            // missed.
            var handled = RxPluginEventHelper.ViewIsOrderChanged.Skip(1).FirstAsync().Timeout(TimeSpan.FromSeconds(10)).ToTask();
            configuration.Save(new PluginConfiguration { IsUsagePlugin = false });
            Assert.False(await handled);

            configuration.Save(new PluginConfiguration { IsUsagePlugin = true });
            await WaitFor(() => views.Shown == 2);
            // Closed is still 1, so the repeated false save did not close the widget again.
            Assert.Equal(1, views.Closed);
        }

        private static async Task WaitFor(Func<bool> condition)
        {
            // Polls up to 100 times at 100 ms, about ten seconds. It then checks the condition
            // once more, so a timeout fails the test.
            for (var i = 0; i < 100 && !condition(); i++)
                await Task.Delay(100);
            Assert.True(condition());
        }

        private class RecordingViewService : IViewService
        {
            public int Shown;
            public int Closed;

            public void ShowConfiguration(IViewManager viewManager) => throw new NotSupportedException();

            public void ShowWidget() => Shown++;

            public void CloseWidget() => Closed++;
        }

        private class HostOperations : IOperationService, ITerminal
        {
            public Guid Id { get; } = Guid.NewGuid();

            public string Name => "Терминал";

            public ITerminal GetHostTerminal() => this;

            public IDisposable AddButtonToPluginsMenu(string caption, Action<IViewManager> callback) => throw new NotSupportedException();
        }
    }
}
