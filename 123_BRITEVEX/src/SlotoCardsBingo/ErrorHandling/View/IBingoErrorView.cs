/*
 * Describes an error dialog that returns a bool. It has a title, two info lines and button text,
 * and raises a single event when its button is clicked.
 */
using System;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;


namespace BRITEVEX.SlotoCardsBingo.ErrorHandling.View
{
    public interface IBingoErrorView: IContentViewWithResult<bool, AbstractNode>, ICancellable
	{
		event Action ButtonClicked;

		void SetTitle(string title);
		void SetInfo(string line1, string line2);
		void SetButtonText(string text);
	}
}
