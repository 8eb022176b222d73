/*
 * Settings are read anew on every property access rather than cached, so a changed value in
 * ApplicationSettingsProvider applies to the next retry; CoreHttpSettings is a fresh default
 * HttpSettings that nothing here fills.
 */
using System;
using System.Linq;
using Core.Http;
using SF.Common.Settings;

namespace ApiCommunication.Http
{
    /// <summary>
    /// Retry timing from the settings, read on every use: server:minimal_response_times_ms (a comma
    /// list, one entry per retry) and server:network_check_interval_ms.
    /// </summary>
    public class ClientHttpSettings : IClientHttpSettings
    {
        public const string MinimalResponseTimesKey = "server:minimal_response_times_ms";
        public const string NetworkCheckIntervalKey = "server:network_check_interval_ms";

        private readonly ApplicationSettingsProvider _settings;

        public ClientHttpSettings(ApplicationSettingsProvider settings)
        {
            _settings = settings;
        }

        public HttpSettings CoreHttpSettings { get; } = new HttpSettings();

        /// <summary>
        /// A missing key gives [500, 1000, 2000]; "300,,800" gives [300, 800] because empty entries
        /// are dropped, and an entry that is not an integer makes int.Parse throw.
        /// </summary>
        public int[] MinimalResponseTimesInMs =>
            (_settings.GetString(MinimalResponseTimesKey) ?? "500,1000,2000")
            .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(t => int.Parse(t.Trim()))
            .ToArray();

        public int NetworkCheckIntervalMs => _settings.GetProperty<int>(NetworkCheckIntervalKey).GetValueOrDefault(1000);
    }
}
