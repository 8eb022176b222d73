/*
 * Builds the Monosyne interval actions a respins slot plays: recovery, the start and stop plans,
 * the counter, win and last-win animations, and the end of respins. Most methods take the spin
 * config and reel sounds.
 */
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.RespinsSlot
{
	interface IRespinsAnimationBuilder
	{
		/// <summary>
		/// viewReels is a nested list of ints. restoredIndexes is an object array with no element
		/// type.
		/// </summary>
		AbstractIntervalAction BuildRespinRecoveryAnimation(List<List<int>> viewReels, object[] restoredIndexes);
		AbstractIntervalAction BuildBeginRespinAnimation(ISpinConfig spinConfig, IReelSoundModel sounds);
		AbstractIntervalAction BuildRespinCounterAnimation(int count);
		AbstractIntervalAction BuildStopRespinPlan(List<List<int>> viewReels, ReelEngine reelEngine, IAnticipationConfig config, ISpinConfig spinConfig, IReelSoundModel sounds);
		AbstractIntervalAction BuildRespinWinAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds);
		/// <summary>
		/// Takes the same inputs as BuildRespinWinAnimation plus an int fsCount.
		/// </summary>
		AbstractIntervalAction BuildLastWinAnimation(List<Line> winLines, List<List<int>> viewReels, int fsCount, ISpinConfig config, IReelSoundModel sounds);
		AbstractIntervalAction BuildStartRespinPlan(ISpinConfig config, IReelSoundModel sounds, IAnticipationConfig anticipatorConfig);
		AbstractIntervalAction BuildEndOfRespinAnimation(List<List<int>> viewReels);
	}
}
