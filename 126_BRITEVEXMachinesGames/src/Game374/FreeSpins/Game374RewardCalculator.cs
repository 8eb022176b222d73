/*
 * Turns server configs and spin states into reward amounts for each progressive feature. Init must
 * run first. It stores each checkpoint's multiplier in RewardModel and each progressive feature's
 * list of checkpoint ids in IndexMapping. GetCurrentState then maps a feature's progress to a
 * checkpoint id, looks up that id's multiplier and scales it by the spin's total bet.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace BRITEVEX.Machines.Games.Game374.FreeSpins
{
	public class IndexMapping
	{
		/// <summary>
		/// Keyed by feature id. Position i in an array holds the checkpoint config id for progress
		/// i, and a later AddMapping for the same feature id replaces the earlier array.
		/// </summary>
		readonly Dictionary<int, int[]> _mapping = new Dictionary<int, int[]>();

		public void AddMapping(int featureId, int[] idMapping)
		{
			_mapping[featureId] = idMapping;
		}

		public int GetIndex(int featureId, int idToMap)
		{
			// Progress past the last entry is clamped to it, so with an array of 4 ids a progress
			// of 7 reads index 3. A feature id that was never mapped throws KeyNotFoundException.
			if(idToMap >= _mapping[featureId].Length)
				idToMap = _mapping[featureId].Length - 1;

			return _mapping[featureId][idToMap];
		}
	}

	public class RewardModel
	{
		readonly Dictionary<int, double> _rewards = new Dictionary<int, double>();

		public void AddReward(int id, double multiplier)
		{
			_rewards[id] = multiplier;
		}

		public double GetReward(int id)
		{
			double res;
			// An unknown id leaves res at 0, so a missing checkpoint yields a zero reward rather
			// than an error.
			_rewards.TryGetValue(id, out res);
			return res;
		}
	}

	public class RewardCalculator
	{
		readonly RewardModel _rewardModel = new RewardModel();
		readonly IndexMapping _idCalculator = new IndexMapping();

		public void Init(StartGameResponseEx startGameResponse)
		{	
			foreach(var config in startGameResponse.GetStartGameConfigs(config => config.FeatureType == "CHECKPOINT" || config.FeatureType == "PROGRESSIVE_FEATURE"))
			{
				if(config.FeatureType == "CHECKPOINT")
				{
					var model = (JArray)config.Values["multiplier"];
					// Only the first element of the multiplier array is kept. It is keyed by the
					// config's Id, which is the value the IndexMapping arrays hold.
					_rewardModel.AddReward(config.Id, ((JToken)model[0]).Value<double>());
				}
				else if(config.FeatureType == "PROGRESSIVE_FEATURE")
				{
					_idCalculator.AddMapping(config.FeatureId, config.SubConfigs);
				}
			}
		}

		public Dictionary<int, double> GetCurrentState(SpinResponseEx spinResponseEx)
		{
			object progress = null;
			var result = new Dictionary<int, double>();
			foreach(var state in spinResponseEx.GetFeatureStates("PROGRESSIVE_FEATURE"))
			{
				// A state without PROGRESS gives null, which converts to 0.
				state.Values.TryGetValue("PROGRESS", out progress);
				var index = _idCalculator.GetIndex(state.FeatureId, System.Convert.ToInt32(progress));
				// For example, SubConfigs {10, 11, 12} with progress 5 clamps to id 12, and a
				// multiplier of 2.5 with a total bet of 100 gives 250. A repeated FeatureId
				// overwrites the earlier entry.
				result[state.FeatureId] = _rewardModel.GetReward(index) * GetBaseReward(spinResponseEx);
			}
			return result;
		}
		
		private double GetBaseReward(SpinResponseEx spinResponseEx)
		{
			return spinResponseEx.Bet.TotalBet;
		}

		public int[] GetPayingTriggers(SpinResponseEx spinResponseEx)
		{
			// Filters the spin's triggers by target type, win type and trigger type, and returns
			// the trigger ids that remain.
			return spinResponseEx.FeaturesTrigger.AsEnumerable()
				.ByTargetType("USER")
				.ByWinType(FeaturesType.PROGRESSIVE_FEATURE)
				.ByTriggerType("PROGRESSIVE_FEATURE")
				.Select(t => t.TriggerId).ToArray();
		}
	}
}
