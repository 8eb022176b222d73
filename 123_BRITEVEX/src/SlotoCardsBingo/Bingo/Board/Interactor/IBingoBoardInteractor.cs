using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Interactor
{
    /// <summary>
    /// Interface of the class that provides methods for daubing
    /// bingo cards and updating actual Bingo State.
    /// </summary>
    public interface IBingoBoardInteractor
    {
        /// <summary>
        /// BingoState is observable, so views can follow updates made through UpdateState.
        /// </summary>
        IReadOnlyProperty<BingoState> BingoState { get; }
        BingoBoardState CurrentBoard { get; }

        /// <summary>
        /// Returns the refreshed state and also updates BingoState.
        /// </summary>
        Task<BingoState> UpdateState();
        Task<bool> IsIntroductionScreenSeen();
    }
}
