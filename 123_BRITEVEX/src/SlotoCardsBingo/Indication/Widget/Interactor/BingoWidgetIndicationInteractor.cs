/*
 * Extends the shared indication interactor for the in-game widget by tracking the current board
 * id. Each updated board passes through unchanged. A change of board id raises
 * BingoBoardIdChanged, but the first board seen does not raise it.
 */
using System;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoCardsBingo.API.Helpers;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Cache;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Helper;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Interactor;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.Interactor
{
    public class BingoWidgetIndicationInteractor : BingoIndicationInteractor, IBingoWidgetIndicationInteractor
    {
        public event Action BingoBoardIdChanged = () => { };
        private string _currentBoardId;

        public BingoWidgetIndicationInteractor(IBingoIndicationLoader bingoIndicationLoader,
            CountDownTimer bingoTimer, IRemoteAssetsHandler assetsHandler,
            IDateTimeService dateTimeService, IRandomGenerator randomGenerator)
            : base(bingoIndicationLoader, bingoTimer, assetsHandler, dateTimeService, randomGenerator)
        {
            // The empty string stands for "no board seen yet".
            _currentBoardId = string.Empty;
        }

        protected override BingoBoardDto OnCurrentBoardUpdated(BingoBoardDto board)
        {
            // Null boards are returned as they are and leave the tracked id unchanged.
            if (board != null)
            {
                // Example: ids "A", "A", "B" store "A" silently, then ignore the repeat, then
                // switch to "B" and raise the event once.
                if (_currentBoardId == string.Empty)
                {
                    _currentBoardId = board.boardId;
                }
                else if (!_currentBoardId.Equals(board.boardId))
                {
                    _currentBoardId = board.boardId;
                    BingoBoardIdChanged();
                }
            }

            return board;
        }
    }
}
