/*
 * Creates the binding for player profile home items. It takes callbacks that configure the
 * item-with-page views and the button views that carry a PlayerProfileButtonActionModel.
 */
using System;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Views;

namespace BRITEVEX.PlayerProfile.View.Binding
{
	public interface IPlayerProfileHomeItemsBindingBuilder
	{
		DataViewBindingEx CreateBinding(Action<IProfileItemWithPageView> setupViewAction, Action<IProfileViewButton<PlayerProfileButtonActionModel>> setupButtonAction);
	}
}
