using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsBingo.API
{
    /// <summary>
    /// The cards of the running bingo board, as the album's received-cards screens ask for them
    /// ("BRITEVEX.SlotoCardsBingo"/"GetBingoCards") to mark the cards a board asks for.
    /// </summary>
    public interface IBingoCardsProvider
    {
        IReadOnlyList<BingoCardInfo> BingoCards { get; }
    }
}
