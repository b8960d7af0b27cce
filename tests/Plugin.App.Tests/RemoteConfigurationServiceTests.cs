/*
 * Tests RemoteConfigurationService<PluginConfiguration> against a real file in a temporary folder.
 * Get falls back to new T() when no file exists, and Save writes JSON that a second instance reads
 * back. A write made from outside reaches subscribers of Changed through the file watcher.
 */
using Plugin.App.Models;
using Plugin.Sdk.Services;
using System;
using System.IO;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Xunit;

namespace Plugin.App.Tests
{
    public class RemoteConfigurationServiceTests
    {
        [Fact]
        public void GivesDefaultsWithoutFileAndSavedValuesToNewInstance()
        {
            using var directory = new TempDirectory();
            var path = directory.File("config.json");
            using (var service = new RemoteConfigurationService<PluginConfiguration>(path))
            {
                var defaults = service.Get();
                Assert.True(defaults.IsUsagePlugin);
                Assert.Equal(10, defaults.MinutesToChangeStatus);
                service.Save(new PluginConfiguration { IsUsagePlugin = false, YandexEatSource = "yandex", MinutesToChangeStatus = 5 });
            }

            // A fresh instance reads the file on every Get, so these values can only come from
            // what the first instance saved.
            using (var service = new RemoteConfigurationService<PluginConfiguration>(path))
            {
                var saved = service.Get();
                Assert.False(saved.IsUsagePlugin);
                Assert.Equal("yandex", saved.YandexEatSource);
                Assert.Equal(5, saved.MinutesToChangeStatus);
            }
        }

        [Fact]
        public async Task PublishesFileWrittenFromOutside()
        {
            using var directory = new TempDirectory();
            var path = directory.File("config.json");
            using var service = new RemoteConfigurationService<PluginConfiguration>(path);
            // The subscription is made before the write because Changed is a plain Subject with no
            // replay, so an earlier event would be lost. The timeout turns a missed event into a
            // failure rather than a hang.
            var published = service.Changed.FirstAsync().Timeout(TimeSpan.FromSeconds(10)).ToTask();

            File.WriteAllText(path, "{ \"IsUsagePlugin\": false, \"OtherSource\": \"other\" }");

            var configuration = await published;
            Assert.False(configuration.IsUsagePlugin);
            Assert.Equal("other", configuration.OtherSource);
        }
    }
}
