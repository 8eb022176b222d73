using Monosyne.Actions;
using Monosyne.Actions.Interval;
using SF.Common.View;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;

namespace BRITEVEX.Machines.Slots.Games.Common.BigVideo
{
	public static class BigVideoUtils
	{
		/// <summary>
		/// Puts a big-video preparation step in front of an existing action. For a valid super
		/// stack, the bottom panel is disabled, the video is prepared, the panel is enabled again,
		/// and then the base action runs. For an invalid stack the preparation is a zero-length
		/// empty action. Validity picks the preparation step when the action is built, while the
		/// panel raises check it again when they run.
		/// </summary>
		public static AbstractIntervalAction AppendDecodeAction(AbstractIntervalAction baseAction, SuperStackDescription superStack, MachinesEventAggregator aggregator, IBigVideoObject bigVideo)
		{
			return new Monosyne.Actions.SeriesAction(
				new FuncIntervalAction(() => { if (superStack.IsValid) { aggregator.DisableBottomPanel.Raise(); }},true),
				superStack.IsValid 
					? bigVideo.GetPrepareAction(new BigVideoParameters(superStack)) 
					: new EmptyIntervalAction(0),
				new FuncIntervalAction(() => { if (superStack.IsValid) { aggregator.EnableBottomPanel.Raise(); } }, true),
				baseAction);
		}
	}
}
