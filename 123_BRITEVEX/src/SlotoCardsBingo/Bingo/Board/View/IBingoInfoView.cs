/*
 * Prize modes are Default, which is 0, and WithExtraPrize. The info view takes the full and line
 * prizes as parallel sets of mode, text, header and card package URL setters, plus the time left
 * as a string.
 */
using System;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.View
{
    public enum BingoPrizeMode
    {
        Default,
        WithExtraPrize
    }
    
    public interface IBingoInfoView 
    {
        void SubscribeOnInfoButton(Action onInfoButtonClicked);
        void UnsubscribeFromInfoButton(Action onInfoButtonClicked);
        void SetTimeLeft(string timeStr);
        void SetFullPrizeMode(BingoPrizeMode mode);
        void SetLinePrizeMode(BingoPrizeMode mode);
        void SetFullPrize(string prizeStr);
        void SetLinePrize(string prizeStr);
        void SetFullPrizeHeader(string header);
        void SetFullPrizeCardPackage(string assetUrl);
        void SetLinePrizeHeader(string header);
        void SetLinePrizeCardPackage(string assetUrl);
    }
}
