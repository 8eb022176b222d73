/*
 * Holds the state that a Las Vegas bonus starts or resumes from. IsMfe has no constructor
 * parameter: it is true only when launchMode is BonusLaunchModes.MFE.
 */
using System.Collections.Generic;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;
using BonusGame.Api.Model.Dto;

namespace BRITEVEX.LasVegasBonus.BonusGameContainer.Models
{
	public class LasVegasBonusStartModel : MiniGameStartModel
	{
		public readonly double AverageBet;
		public readonly double[] CurrentRewards;
		public readonly int[] SetsProgress;
		public readonly List<LasVegasBonusFeatureItem> FeatureItems;
		public readonly string Type;
		/// <summary>
		/// A value of 0, together with a missing click model, makes the input processor pick item 1
		/// without waiting for the player.
		/// </summary>
		public readonly int RoundId;
		public readonly BonusLaunchModes LaunchMode;
		public readonly bool IsMfe;

		public LasVegasBonusStartModel(MiniGameStartState state, double averageBet, double[] currentRewards, int[] setsProgress, List<LasVegasBonusFeatureItem> featureItems, string type, int roundId, BonusLaunchModes launchMode)
			: base(state)
		{
			AverageBet = averageBet;
			CurrentRewards = currentRewards;
			SetsProgress = setsProgress;
			FeatureItems = featureItems;
			Type = type;
			RoundId = roundId;
			LaunchMode = launchMode;
			IsMfe = launchMode == BonusLaunchModes.MFE;
		}
	}
}
