/*
 * Extends the five-item pick round with one circle node per item, found by the circle{0} pattern.
 * It hides the circle of each unpicked item while that item dims during the reveal.
 */
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using NewMinigameEngine.Helpers;

namespace BRITEVEX.Machines.Slots.Games.Game001.MiniGame.Rounds
{
	internal class FlowerGameRound : GameRound
	{
	    private ControlNode[] _circles;

		public FlowerGameRound(int roundIndex) : base(roundIndex) {
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			_circles = PatternNodeSelector.Select<ControlNode>(this.Scene, "circle{0}", ItemsCount).ToArray();
		}

	    protected override AbstractIntervalAction AdditionalAction(int index)
	    {
            return Act.ChangeStateAndWait(_circles[index], "hide");
	    }
	}
}
