/*
 * BingoOpenSourceType has one member, LobbyIndication, which is also its default 0. The analytics
 * calls log openings, prize-and-rules opens, page flips by index, and errors.
 */
using BRITEVEX.SlotoCardsBingo.ErrorHandling.Model;

namespace BRITEVEX.SlotoCardsBingo.Analytics
{
    public enum BingoOpenSourceType
    {
        LobbyIndication,
    }
    
    public interface IBingoAnalytics
    {
        void LogBingoOpenedEvent(BingoOpenSourceType source);
        void LogBingoPrizeAndRulesOpenedEvent();
        void LogBingoPrizeAndRulesFlipEvent(int pageIndex);
        void LogBingoError(BingoErrorType type);
    }
}
