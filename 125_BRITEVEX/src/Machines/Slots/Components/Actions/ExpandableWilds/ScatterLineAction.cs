/*
 * Scatter-win line animation that also expands wilds. The constructor works out once which reels
 * get expandable wilds, using the visible reels, win lines and wild icons. Build places the base
 * scatter sequence between the wild expansion and a wild-stop action. The all-lines blink
 * refreshes the stored activator parameters and then stops those wilds itself. The parameters
 * field is the only state shared between these steps.
 */
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.ReelsEngine;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.Actions.ExpandableWilds
{
	public class ScatterLineAction : Slots.Components.Actions.Lines.ScatterLineAction
	{
		private List<ReelActivatorParameters> _reelActivatorParameters;

		private readonly List<List<int>> _viewReels;
		private readonly List<int> _wildIcons;
		private readonly IWildEnumerator _wildEnumerator;
		private readonly IReelAnimationActivator _wildActivator;
		private List<int> _wildReels;
		private readonly int _reelCount;

		public ScatterLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation, Monosyne.Scene.V3.SoundPlayerNode winLinesSound, SoundPlayerNode spinSound, IEnumerable<int> scatterIcons, List<int> wildIcons, IWildEnumerator wildEnumerator, IReelAnimationActivator wildActivator)
			: base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, winLinesSound, spinSound, scatterIcons)
		{
			_viewReels = viewReels;
			_wildIcons = wildIcons;
			_wildEnumerator = wildEnumerator;
			_wildActivator = wildActivator;
			// Reel count comes from a cast. The cast throws InvalidCastException if Engine is not
			// a ReelEngineBase.
			_reelCount = ((ReelEngineBase)Engine).ReelConfig.ReelCount;

			_reelActivatorParameters = new List<ReelActivatorParameters>();

			// Calculated once and reused by both Build and AllLinesBlinkAction.
			_wildReels = ExpandableWildHelper.GetExpandableWildReels(_viewReels, WinLines, _wildIcons, _wildEnumerator, _reelCount);
		}

		protected override AbstractIntervalAction Build()
		{
			var wildActions = ExpandableWildHelper.ExpandWildAction(_viewReels, _wildIcons, _wildEnumerator, _wildActivator, _wildReels);
			_reelActivatorParameters = wildActions.Item1;

			// Arguments are evaluated left to right, so the stop action receives the parameters
			// field as it stands after base.Build() has run.
			return new Monosyne.Actions.SeriesAction(wildActions.Item2, base.Build(), ExpandableWildHelper.GetStopWildAction(_wildActivator, _reelActivatorParameters));
		}


		protected override AbstractIntervalAction AllLinesBlinkAction()
		{
			// Item1 holds the activator parameters produced for this blink, and Item2 holds the
			// wrapped blink action.
			var wildActions = ExpandableWildHelper.AllLinesBlinkAction(base.AllLinesBlinkAction(), _reelActivatorParameters, _viewReels, WinLines, _wildIcons, _wildEnumerator, _wildActivator, _wildReels, _reelCount);
			_reelActivatorParameters = wildActions.Item1;

			// The stop is built after the assignment on the line above, so it stops exactly the
			// wild animations this blink started.
			return new Monosyne.Actions.SeriesAction(wildActions.Item2, ExpandableWildHelper.GetStopWildAction(_wildActivator, _reelActivatorParameters));
		}
	}
}
