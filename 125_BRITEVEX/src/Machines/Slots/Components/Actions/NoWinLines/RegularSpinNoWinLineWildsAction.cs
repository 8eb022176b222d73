/*
 * Regular spin action that replaces the all-lines blink with a wild animation whenever a wild icon
 * sits on a win line. The base Build calls AllLineBlinkAction both for its opening non-repeating
 * pass and at the start of its repeat loop, so both get the wild animation in that case.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.NoWinLines
{
    internal class RegularSpinNoWinLineWildsAction : RegularSpinNoWinLineAction
    {
        private readonly List<int> _playedNonWilds; 

        public RegularSpinNoWinLineWildsAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, 
                            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, 
                            string animation, List<int> wildIcons, Monosyne.Scene.V3.SoundPlayerNode sound, List<int> playedNonWilds = null) 
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIcons, sound)
        {
            _playedNonWilds = playedNonWilds;
        }

	    protected override AbstractIntervalAction AllLineBlinkAction(bool isRepeating = true)
	    {
		    // Without win lines or wilds, the base blink is used unchanged.
		    if (WinLines.Length != 0 && NoWinLinesUtils.IsWildOnWinLines(WinLines, ViewReels, WildIcons))
			{
				var builder = new WildAnimationBuilder(Engine, LineRenderer, Config, LineModel, WinSound, WinLines,
					ViewReels, WildIcons, Animation, _playedNonWilds, true);
				// isRepeating is forwarded, so the opening pass and the loop keep their different
				// repeat settings.
				return builder.BuildWildAnimation(isRepeating);
			}

			return base.AllLineBlinkAction(isRepeating);
		}
    }
}
