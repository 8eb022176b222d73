/*
 * Exposes the bingo state, the current board, one full reward, a sequence of line rewards and a
 * TimeSpan left; SetIntroductionScreenSeen matches the signature on
 * IBingoIntroductionScreenService.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Interactor
{
    public interface IBingoInfoInteractor
    {
        IReadOnlyProperty<BingoState> BingoState { get; }
        BingoBoardState CurrentBoard { get; }
        BingoReward FullReward { get; }
        IEnumerable<BingoReward> LineRewards { get; }
        TimeSpan TimeLeft { get; }

        Task<BingoIntroductionStateDto> SetIntroductionScreenSeen();
    }
}
