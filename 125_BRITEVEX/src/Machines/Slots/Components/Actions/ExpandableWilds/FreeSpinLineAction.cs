/*
 * Free-spin line animation that also expands wilds. The constructor works out once which reels get
 * expandable wilds, using the visible reels, win lines and wild icons. Build places the base line
 * sequence between the wild expansion and a wild-stop action. The activator parameters from the
 * expansion are kept in a field; the blink override replaces them, and the stop action later reads
 * them.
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

namespace BRITEVEX.Machines.Slots.Components.Actions.ExpandableWilds
{
	internal class FreeSpinLineAction : Slots.Components.Actions.Lines.FreeSpinLineAction
	{
		private List<ReelActivatorParameters> _reelActivatorParameters;

		private readonly List<List<int>> _viewReels;
		private readonly List<int> _wildIcons;
		private readonly IWildEnumerator _wildEnumerator;
		private readonly IReelAnimationActivator _wildActivator;
		private List<int> _wildReels;
		private readonly int _reelCount;

		public FreeSpinLineAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, List<int> wildIcons, Monosyne.Scene.V3.SoundPlayerNode winSound, IWildEnumerator wildEnumerator, IReelAnimationActivator wildActivator)
			: base(engine, winLines, lineModel, lineRenderer, config, winSound)
		{
			_viewReels = viewReels;
			_wildIcons = wildIcons;
			_wildEnumerator = wildEnumerator;
			_wildActivator = wildActivator;
			// Reads reel count through a cast. If Engine is not a ReelEngineBase, the cast throws
			// InvalidCastException.
			_reelCount = ((ReelEngineBase)Engine).ReelConfig.ReelCount;

			_reelActivatorParameters = new List<ReelActivatorParameters>();

			// Computed once here, then reused by both Build and the blink override.
			_wildReels = ExpandableWildHelper.GetExpandableWildReels(_viewReels, WinLines, _wildIcons, _wildEnumerator, _reelCount);
		}


		protected override AbstractIntervalAction Build()
		{
			var wildActions = ExpandableWildHelper.ExpandWildAction(_viewReels, _wildIcons, _wildEnumerator, _wildActivator, _wildReels);
			_reelActivatorParameters = wildActions.Item1;

			// C# evaluates arguments left to right, so GetStopWildAction reads
			// _reelActivatorParameters after base.Build() returns. Any update made during
			// base.Build() is therefore included.
			return new SeriesAction(wildActions.Item2, base.Build(), ExpandableWildHelper.GetStopWildAction(_wildActivator, _reelActivatorParameters));
		}

		/// <summary>
		/// The helper wraps the base blink. It returns the new activator parameters (Item1), which
		/// are stored for the later stop, and the action (Item2).
		/// </summary>
		protected override AbstractIntervalAction AllLineBlinkAction(IEnumerable<ColoringLine> lines)
		{
			var wildActions = ExpandableWildHelper.AllLinesBlinkAction(base.AllLineBlinkAction(lines), _reelActivatorParameters, _viewReels, WinLines, _wildIcons, _wildEnumerator, _wildActivator, _wildReels, _reelCount);
			_reelActivatorParameters = wildActions.Item1;

			return wildActions.Item2;
		}
	}
}
