/*
 * Loads one or more game configs for a resource id by reading JSON dictionaries through the
 * resource factory, deep-merging each game file over default_config.json and deserializing the
 * merged tree into a GameConfig with the screen's resolution height. The game file is
 * game_config_{id}.json in the config folder, with game_config.json as fallback; if it holds a
 * "references" list, each referenced file yields its own config. LoadConfig must run first because
 * it stores the factory that ReadConfig needs.
 */
using Core;
using Monosyne;
using Monosyne.Json;
using ReelsEngine.BaseGame.Config;
using SF.Common.Logging;
using SF.Common.Screen;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Config;
using BRITEVEX.Machines.Slots.Config.Dto;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using XLog;

namespace BRITEVEX.Machines.Load 
{
	public class MachineConfigLoader
	{
	    private static Logger Log = LogManager.Default.GetLogger("MachineConfigLoader");
		
        private readonly int _assetsQuality;
		private readonly MachinesContentProvider _contentProvider;
		private MachinesResourceFactory _resourceFactory;
        private const string DefaultConfigName = "default_config.json";

        public MachineConfigLoader(MachinesContentProvider contentProvider, ScreenSettings screenSettings)
		
		{
			_contentProvider = contentProvider;
			// Resolution height is passed to every GameConfig as the asset quality.
			_assetsQuality = screenSettings.ResolutionHeight;
		}

		public List<IGameConfig> LoadConfig(int resourceId, MachinesResourceFactory resourceFactory)
		{
			_resourceFactory = resourceFactory;
			Log.Trace(LogCategory.Machine | LogCategory.Init, "Loading machine config");
			
			var gameConfigFileName = $"{_contentProvider.GetConfigFolder()}/game_config_{resourceId}.json";
			// When the id-specific read yields null, the generic game_config.json is tried.
			var gameConfig = ReadConfig(gameConfigFileName) ?? ReadConfig($"{_contentProvider.GetConfigFolder()}/game_config.json");
			var defaultConfig = ReadConfig(DefaultConfigName);
			var result = new List<IGameConfig>();

			// With no game config at all, the defaults alone become the single result, after
			// breaking into an attached debugger.
			if (gameConfig == null)
			{
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
				
				result.Add(DeserializeConfig(defaultConfig));
			}
			else
			{
				if (gameConfig.TryGetValue("references", out object references))
				{
					Log.Trace(LogCategory.Machine | LogCategory.Init, "Processing multi config");
					
					// A non-list value or a non-string entry makes these casts throw.
					var cfgs = ((IEnumerable<object>)references).Cast<string>().ToArray();
					if (cfgs.Length == 0)
					{
						throw new AppException("References are missing");
					}

					var firstReference = ReadConfig($"{_contentProvider.GetConfigFolder()}/{cfgs[0]}");
					// Merge writes into defaultConfig in place, so the first config is the
					// defaults with the first reference laid over them.
					Merge(firstReference, defaultConfig);
					result.Add(DeserializeConfig(defaultConfig));
					
					for (var i = 1; i < cfgs.Length; ++i)
					{
						// The defaults are re-read for each further reference because the previous
						// merge changed the earlier dictionary; with three references
						// default_config.json is read three times, once per config.
						defaultConfig = ReadConfig(DefaultConfigName);
						var nextReference = ReadConfig($"{_contentProvider.GetConfigFolder()}/{cfgs[i]}");
						Merge(nextReference, defaultConfig);
						result.Add(DeserializeConfig(defaultConfig));
					}
				}
				else
				{
					Log.Trace(LogCategory.Machine | LogCategory.Init, "Processing single config");
					Merge(gameConfig, defaultConfig);
					result.Add(DeserializeConfig(defaultConfig));
				}
			}

			return result;
		}

		private Dictionary<string, object> ReadConfig(string configName)
		{
			// Without the factory stored by LoadConfig it logs, breaks an attached debugger and
			// returns null.
			if (_resourceFactory == null)
			{
				Log.Error(LogCategory.Machine | LogCategory.Init, "MachinesResourceFactory is not assigned. Probably ReadConfig method been usedbefore LoadConfig");
				
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
				
				return null;
			}
			Log.Trace(LogCategory.Machine | LogCategory.Init, $"Reading config [{configName}]");
			
			using (var stream = _resourceFactory.OpenStream(configName))
			{
				if (stream == null)
				{
					Log.Error(LogCategory.Machine | LogCategory.Init, $"Config stream is null");
					return null;
				}
				
				// Throws here if the reader's result is not a string-keyed dictionary, for example
				// when the JSON root is not an object.
				return (Dictionary<string, object>)new JsonReader().Read(stream);
			}
		}
		
		private IGameConfig DeserializeConfig(Dictionary<string, object> jsonConfig)
		{
			var dto = JsonDeserializer.Deserialize<Config>(jsonConfig);
			return new GameConfig(dto, _assetsQuality);
		}
		
		/// <summary>
		/// Deep merge: where both sides hold a dictionary under a key it recurses, otherwise from's
		/// value replaces or adds the entry, so lists and scalars are replaced whole. From
		/// {a:{x:1}} into {a:{x:0,y:2},b:3} gives {a:{x:1,y:2},b:3}.
		/// </summary>
		private void Merge(Dictionary<string, object> from, Dictionary<string, object> to)
		{
			foreach (var key in from.Keys)
			{
				var fromValue = from[key] as Dictionary<string, object>;
				if (fromValue != null && to.TryGetValue(key, out object toValueObj))
				{
					var toValue = toValueObj as Dictionary<string, object>;
					if (toValue != null)
					{
						Merge(fromValue, toValue);
						continue;
					}
				}
				
				to[key] = from[key];
			}
		}
	}
}
