/*
 * Builds an icon model for one icon index and rebuilds named actions on the first ControlNode of
 * its animated icon. The win animation is stored under the given animation name, and again wrapped
 * in a repeating action under repeated. The antisipation action is gathered again under its own
 * name.
 */
using ReelsEngine;
using System.Linq;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Actions.Easings;
using XLog;

namespace BRITEVEX.Machines.Slots.Games
{
	public class AnticipationIconModel : DefaultIconModel
	{
		public AnticipationIconModel(int iconIndex, AbstractNode icons, AbstractNode soundsScene, IIconNameConvention nameConvention, string animationName) :
			base(icons, soundsScene, nameConvention, animationName, 33)
		{
			var container = AnimIcons[iconIndex].FindByType<ControlNode>().FirstOrDefault();

			CollectWinLineActions(container, animationName);
			CollectScatterActions(container, "antisipation");
		}

		private void CollectWinLineActions(ControlNode icon, string animationName)
		{
			var actionWin = icon.CollectParallelAction("win");
			
			// Removing before adding replaces any action already stored under that name.
			icon.Actions.Remove(animationName);
			icon.Actions.Add(animationName, actionWin);
			
			icon.Actions.Remove("repeated");
			icon.Actions.Add("repeated", new RepeatInterval(actionWin));
		}

		private void CollectScatterActions(ControlNode icon, string antisipationName)
		{
			var scatterAction = icon.CollectParallelAction(antisipationName);

			icon.Actions.Remove(antisipationName);
			icon.Actions.Add(antisipationName, scatterAction);
		}
	}
}
