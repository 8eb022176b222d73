/*
 * Profile panel content view, typed on bool and AbstractNode. It shows the user image and the
 * inner circle mark, switches between its home and feature states, and raises
 * EditPlayerProfileClicked. It builds a navigation scroll from a binding and a list of models, and
 * UpdateNavigationScroll later passes it new models.
 */
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;
using BRITEVEX.PlayerProfile.UiCommon.Views;

namespace BRITEVEX.PlayerProfile.View.Interface
{
	public interface IProfilePanelView : IContentViewWithResult<bool, AbstractNode>
	{
		event Action EditPlayerProfileClicked;

		void SetUserImage(string image);

		void SetInnerCircleIndication(bool innerCircle);

		void SetPanelHomeState();

		void SetPanelFeatureState();

		void CreateNavigationScroll(DataViewBindingEx binding, List<NavigationViewModel> data);

		void UpdateNavigationScroll(List<NavigationViewModel> data);
	}
}
