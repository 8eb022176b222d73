/*
 * Adds a board-id-changed event to the common bingo indication interactor.
 */
using System;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Interactor;

namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.Interactor
{
    public interface IBingoWidgetIndicationInteractor: IBingoIndicationInteractor
	{
		event Action BingoBoardIdChanged;
	}
}
