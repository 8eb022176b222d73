/*
 * Creates the navigation list binding, taking one callback that sets up the item-with-page views.
 */
using System;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.UiCommon.Views;

namespace BRITEVEX.PlayerProfile.View.Binding
{
	public interface IPlayerProfileNavigationBindingBuilder
	{
		DataViewBindingEx CreateBinding(Action<IProfileItemWithPageView> setupViewAction);
	}
}
