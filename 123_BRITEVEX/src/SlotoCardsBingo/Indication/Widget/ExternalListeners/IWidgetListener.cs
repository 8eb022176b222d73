/*
 * Registers a bingo widget with a callback, and unregisters it by the same widget reference.
 */
using System;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.Presenter;

namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.ExternalListeners
{
	public interface IWidgetListener
	{
		void RegisterWidget(IBingoWidget widget, Action callback);
		void UnregisterWidget(IBingoWidget widget);
	}
}
