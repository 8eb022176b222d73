/*
 * Wraps one ReelEngine.Stop call for a reel and its target icons. Callers that need the reel to
 * come to rest add WaitForReelStop separately.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using BRITEVEX.AnimationActions;

namespace BRITEVEX.Machines.Slots.Components.Actions.Stop
{
	internal class ReelStopAction : BaseAction
	{
		private ReelEngine _engine;
		private int _reelId;
		private readonly IEnumerable<int> _iconsOnReel;

		internal ReelStopAction(ReelEngine engine, int reelId, IEnumerable<int> iconsOnReel)
		{
			_engine = engine;
			_reelId = reelId;
			_iconsOnReel = iconsOnReel;
		}

		protected override AbstractIntervalAction Build()
		{
			return new FuncIntervalAction(() =>
			{
				_engine.Stop(_reelId, _iconsOnReel);
			});
		}
	}
}
