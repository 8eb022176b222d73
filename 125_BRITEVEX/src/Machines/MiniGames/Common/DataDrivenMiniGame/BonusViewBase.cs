/*
 * Base scene for a bonus view whose item widgets are set by subclasses; the show and hide hooks
 * default to zero-length actions.
 */
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using NewMinigameEngine.Core;
using SF.Common.Utils;
using System.Linq;

namespace BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame 
{
	public abstract class BonusViewBase : SceneBase
	{
		public WidgetNode[] Items { get; protected set; }

		public virtual AbstractIntervalAction DoBeforeShow(BonusDtoBase bonusGameDto)
		{
			return new EmptyIntervalAction(0);
		}

		public virtual AbstractIntervalAction DoBeforeHide(BonusDtoBase bonusGameDto)
		{
			return new EmptyIntervalAction(0);
		}

		public void DeactivateAllItems()
		{
			// Each item is cast to ButtonNode, so a non-button item throws before any button's
			// touchability changes.
			var buttons = Items.Select(i => (ButtonNode)i).ToArray();
			buttons.SetButtonsTouchability(false);
		}
	}
}
