/*
 * Replaces the stored board presentation with a newly built one and keeps the caller waiting on
 * it. The builder makes the root, the shared existence slot records it, and once Observe ends the
 * root is cleared and disposed. A close command or a newer open can take the slot first; in that
 * case this call leaves the slot alone. CloseBingoBoardCommand works on the same slot.
 */
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.SlotoCardsBingo.Bingo.Command.Storage;
using BRITEVEX.SlotoCardsBingo.Bootstrap;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Command
{
    /// <summary>
    /// Opens the bingo board in the view context given, closing a board already open; the task ends when the board
    /// is closed.
    /// </summary>
    public class OpenBingoBoardCommand : IOpenBingoBoardCommand
    {
        private readonly ISlotoCardsBingoBuilder _builder;
        private readonly IBingoExistenceStorage _existenceStorage;

        public OpenBingoBoardCommand(ISlotoCardsBingoBuilder builder, IBingoExistenceStorage existenceStorage)
        {
            _builder = builder;
            _existenceStorage = existenceStorage;
        }

        public async Task Execute(IViewContext viewContext, bool allowAutoClose)
        {
            // The old board is disposed but stays in the slot until the next assignment. Its own
            // Execute, still awaiting, then sees a different root there and does not dispose it
            // again.
            _existenceStorage.BingoExistence?.Dispose();
            var root = _builder.Build(viewContext, allowAutoClose);
            _existenceStorage.BingoExistence = root;
            try
            {
                await root.Observe();
            }
            finally
            {
                // Only the root that still owns the slot is cleared. A root replaced by a newer
                // open, or cleared by a close, was already disposed by that caller.
                if (_existenceStorage.BingoExistence == root)
                {
                    _existenceStorage.BingoExistence = null;
                    root.Dispose();
                }
            }
        }
    }
}
