/*
 * Converts the server's start-game response into the client's StartGameResponseEx. The spin
 * response provider fills the spin fields from the last spin result, and this class then adds
 * configs, config triggers, reels, user status, pay table, scatter-bucks reel data and client
 * config. The raw response is kept on the result, and AsNre reads it back from there.
 */
using System.Collections.Generic;
using System.Linq;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using Newtonsoft.Json;
using Monosyne.Core;

namespace BRITEVEX.Machines.Networking.Providers
{
	public class NreStartGameResponseProvider : IProvider<NreStartGameResponse, StartGameResponseEx>
	{
		private readonly NreSpinResponseProvider _nreSpinResponseProvider;

		public NreStartGameResponseProvider(NreSpinResponseProvider nreSpinResponseProvider)
		{
			_nreSpinResponseProvider = nreSpinResponseProvider;
		}

		public StartGameResponseEx ConvertObject(NreStartGameResponse response)
		{
			var result = new StartGameResponseEx();

			// Configs must be set before the next line, because the trigger converter reads them
			// from result.Configs.
			result.Configs = GetStartGameConfigs(response.configs);

			result.ConfigTriggers = new ConfigToFeatureMessageConverter().Convert(result.Configs);
			// Runs before the assignments below, so any field it sets that is also assigned below
			// ends up with the later value.
			_nreSpinResponseProvider.InitSpinResponse(result, response.lastSpinResult);

			result.RawResponse = response;
			// IsBonus and Bonus carry the same flag: both are true while the bonus game is not
			// completed.
			result.IsBonus = !response.bonusGameCompleted;
			result.Bonus = !response.bonusGameCompleted;
			// Each reel becomes its own List<int>, which gives the result its own copies of the
			// reel arrays.
			result.InitialReels = response.lastSpinResult.viewReels.Select(reel => reel.ToList()).ToList();
			result.SpinedReels = response.reelsToSpin.Select(reel => reel.ToList()).ToList();
			result.FreeSpinsReels = response.freeSpinsReelsToSpin.Select(reel => reel.ToList()).ToList();
			result.UserStatus = GetUserStatus(response.userStatus);
			result.PayTable = response.payTable;
			result.ScatterBucksReelInfos = GetScatterBucksReelInfos(response.scatterBucksFeatureData);

			result.ClientConfig = response.clientConfig;

			return result;
		}

		private static UserStatus GetUserStatus(NreUserStatus nreUserStatus)
		{
			// Only the coin balance is carried over. A null status maps to UserStatus.Empty.
			if (nreUserStatus != null)
			{
				return new UserStatus
				{
					Balance = nreUserStatus.balanceInCoins,
				};
			}

			return UserStatus.Empty;
		}

		private static StartGameConfig[] GetStartGameConfigs(NreStartGameConfig[] nreStartGameConfigs)
		{
			// A null or empty input yields the shared empty array, so callers never get null here.
			if (nreStartGameConfigs == null || nreStartGameConfigs.Length == 0)
			{
				return Core.Utils.Array<StartGameConfig>.Empty;
			}

			var result = new StartGameConfig[nreStartGameConfigs.Length];

			for (var i = 0; i < nreStartGameConfigs.Length; i++)
			{
				var startNreGameConfig = nreStartGameConfigs[i];

				var startGameConfig = new StartGameConfig
				{
					Id = nreStartGameConfigs[i].id,
					FeatureId = startNreGameConfig.featureId,
					FeatureType = startNreGameConfig.featureType
				};

				if (startNreGameConfig.subConfigs != null)
				{
					// subConfigs and values are turned back into JSON text with ToString and
					// parsed into typed forms. Both stay unset when the server sends null.
					startGameConfig.SubConfigs = (int[]) JsonConvert.DeserializeObject(startNreGameConfig.subConfigs.ToString(), typeof (int[]));
				}

				if (startNreGameConfig.values != null)
				{
					startGameConfig.Values = (Dictionary<string, object>) JsonConvert.DeserializeObject(startNreGameConfig.values.ToString(), typeof (Dictionary<string, object>));
				}

				result[i] = startGameConfig;
			}

			return result;
		}

		private static ScatterBucksReelInfo[] GetScatterBucksReelInfos(NreScatterBucksFeatureData nreScatterBucksFeatureData)
		{
			ScatterBucksReelInfo[] result;

			if (nreScatterBucksFeatureData != null)
			{
				var nreScatterBucksReelInfos = nreScatterBucksFeatureData.scatterBucksReelInfos;
				result = new ScatterBucksReelInfo[nreScatterBucksReelInfos.Length];

				for (int i = 0; i < nreScatterBucksReelInfos.Length; ++i)
				{
					var scatterBucksReelInfo = new ScatterBucksReelInfo
					{
						IconId = nreScatterBucksReelInfos[i].iconId,
						Multipliers = nreScatterBucksReelInfos[i].multipliers.Select(d => (double)d).ToArray(),
						MultipliersTypes = nreScatterBucksReelInfos[i].multipliersTypes,
						ReelId = nreScatterBucksReelInfos[i].reelId
					};

					result[i] = scatterBucksReelInfo;
				}
			}
			else
			{
				// No scatter-bucks data gives an empty array rather than null.
				result = Core.Utils.Array<ScatterBucksReelInfo>.Empty;
			}

			return result;
		}
	}
}
