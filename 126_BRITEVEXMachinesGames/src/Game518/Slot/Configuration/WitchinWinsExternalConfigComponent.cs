/*
 * Loads the external JSON configuration during OnLoad and copies the appear probability and bet
 * multiplier into the shared configuration object. AddConfiguration must be called first, since
 * the file path comes from that configuration.
 */
using System.Collections.Generic;
using System.IO;
using ContentSystem.Resources;
using JsonParser.Implementation;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game518.Slot.Configuration
{
	public class WitchinWinsExternalConfigComponent : SlotComponentBase
    {
        private ISlotComponents518Configuration _configuration;

        public void AddConfiguration(ISlotComponents518Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnLoad()
        {
            var configFolder = ResourceFactory.GetConfigFolder();
            var configPath = $"{configFolder}/{_configuration.ExternalConfigPath}";
            var configJsonString = LoadConfigFromStream<Dictionary<string, object>>(configPath);

            // Each key must exist and hold a boxed double; a missing key throws
            // KeyNotFoundException, and any other boxed type fails the unboxing cast.
            _configuration.AppearProbability = (double)configJsonString["PrecogAppearProbability"];
            _configuration.BetMultiplier = (double)configJsonString["PrecogBetMultiplier"];
        }
        
        protected virtual T LoadConfigFromStream<T>(string configPath)
        {
            using (var stream = ResourceFactory.OpenStream(configPath))
            using (var reader = new StreamReader(stream))
            {
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
            }
        }
    }
}
