/*
 * Declares the out-of-picks content view, which yields a Unit result on an AbstractNode. It raises
 * buy and collect click events. It receives preformatted strings for the picks count, price, old
 * price and collect button text, along with boolean toggles for visibility and the header. A
 * partial provider interface returns the current view.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.View
{
    public interface IPuzzleGameOutOfPicksView: IContentViewWithResult<Unit, AbstractNode>
    {
        event Action BuyClicked;
        event Action CollectClicked;
        
        void SetPicksCount(string countStr);
        void SetPicksPrice(string prizeStr);
        void SetPicksOldPrice(string prizeStr);
        void SetPicksOldPriceActive(bool active);
        void SetPicksActive(bool active);
        void SetCollectButtonText(string collectStr);
        void UpdateHeader(bool value);
    }
    
    public partial interface IPuzzleGameOutOfPicksViewProvider
    {
        IPuzzleGameOutOfPicksView GetCurrentView();
    }
    
}
