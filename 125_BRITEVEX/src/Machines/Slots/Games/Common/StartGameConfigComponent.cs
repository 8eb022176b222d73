/*
 * Exposes start-game feature configs, client config groups and config triggers by reading them
 * from the component's StartGameResponse on each call, with nothing cached.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	public class StartGameConfigComponent : SlotComponentBase, IStartGameConfig
	{
		public StartGameConfig[] GetFeatureConfigsByName(string configName)
		{
			return StartGameResponse.GetStartGameConfigsByName(configName);
		}

		public StartGameConfig GetFeatureConfigById(int configId)
		{
			return StartGameResponse.GetStartGameConfigById(configId);
		}

		public object GetClientConfigByName(string name)
		{
			// TryGetValue leaves this null when no group has the given name, so callers get null
			// rather than an exception.
			object groupConfigsById;
			StartGameResponse.ClientConfig.Groups.TryGetValue(name, out groupConfigsById);
			return groupConfigsById;
		}

		public NreFeaturesTrigger[] ConfigTriggers
		{
			get { return StartGameResponse.ConfigTriggers; }
		}
	}
}
