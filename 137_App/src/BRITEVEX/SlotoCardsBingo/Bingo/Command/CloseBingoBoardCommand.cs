/*
 * Swaps the app-wide board presentation slot to empty and disposes whatever it held; with no board
 * stored, nothing happens.
 */
using BRITEVEX.SlotoCardsBingo.Bingo.Command.Storage;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Command
{
    /// <summary>
    /// Closes the bingo board that is open, if any.
    /// </summary>
    public class CloseBingoBoardCommand : ICloseBingoBoardCommand
    {
        private readonly IBingoExistenceStorage _existenceStorage;

        public CloseBingoBoardCommand(IBingoExistenceStorage existenceStorage)
        {
            _existenceStorage = existenceStorage;
        }

        public void Execute()
        {
            var root = _existenceStorage.BingoExistence;
            // The slot is cleared before Dispose, so an awaiting OpenBingoBoardCommand finds its
            // root gone from the slot and skips disposing it a second time.
            _existenceStorage.BingoExistence = null;
            root?.Dispose();
        }
    }
}
