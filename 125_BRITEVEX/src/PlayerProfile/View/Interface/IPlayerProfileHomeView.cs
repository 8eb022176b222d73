/*
 * Home content view of the player profile, typed on bool and AbstractNode. CreateHomeScroll builds
 * the scroll table from a binding, feature models and a wheel sensitivity.
 * UpdateElementsFromHomeScroll passes new feature data to the scroll and returns a TableNode.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.UiCommon.Model;

namespace BRITEVEX.PlayerProfile.View.Interface
{
	public interface IPlayerProfileHomeView : IContentViewWithResult<bool, AbstractNode>
	{
		TableNode CreateHomeScroll(DataViewBindingEx binding, List<PlayerProfileFeatureShortModelBase> data, float wheelSensitivity);
		TableNode UpdateElementsFromHomeScroll(List<PlayerProfileFeatureShortModelBase> data);
	}
}
