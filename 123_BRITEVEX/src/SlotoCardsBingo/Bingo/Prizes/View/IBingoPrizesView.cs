/*
 * Describes a paged prizes screen that returns a bool. It raises next and previous click events,
 * sets the page number and the enable flag of each button, and shows preformatted row, special and
 * full prize text along with a special badge toggle.
 */
using System;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Prizes.View
{
	public interface IBingoPrizesView: IContentViewWithResult<bool, AbstractNode>, ICancellable
	{
        event Action OnNextClicked;
        event Action OnPrevClicked;

		void SetPage(int number);

        void SetNextEnabled(bool enabled);
        void SetPrevEnabled(bool enabled);

		void SetRowPrize(string prize);
        void SetSpecialPrize(string prize);
        void SetFullPrize(string prize);

		void SetSpecialPrizeBadgeVisible(bool visible);
    }
}
