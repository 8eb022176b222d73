/*
 * Plays a streak over a set of bingo cells. After an initial pause it puts each cell into the
 * Streak state one at a time, then waits, shows a flash it attached to the given container, and
 * waits for every cell's streak to finish. A cancellation token can stop the sequence between
 * steps.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.View;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.View
{
    public class BingoStreakAnimation
    {
        /// <summary>
        /// Delays are in milliseconds: with five cells the streaks start at about 600, 680, 760,
        /// 840 and 920 ms, and the flash appears at about 2400 ms.
        /// </summary>
        private const int InitialAnimaitonDelay = 600;
        private const int CellStreakDelay = 80;
        private const int CellStreakAndFlashDelay = 1400;

        private readonly IEnumerable<IBingoCellView> _cells;
        private readonly BingoStreakFlash _flash;
        private readonly CombinationType _type;

        public BingoStreakAnimation(UIFactory uiFactory, IEnumerable<IBingoCellView> cells, ControlNode flashContainer, CombinationType type)
        {
            _cells = cells;
            _type = type;
            _flash = uiFactory.CreateAndInitialize<BingoStreakFlash>();
            flashContainer.AddChild(_flash);
        }

        public async Task Animate(CancellationToken cancellationToken)
        {
            // This first delay ignores the token, so a cancellation is only noticed once the 600
            // ms have passed.
            await Task.Delay(InitialAnimaitonDelay);
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            var streaks = new List<Task>();
            // For any non-default combination type the cells run in descending Id order, so Ids 3,
            // 9, 5 play as 9, 5, 3; the default type keeps the given order.
            var cells = _type != default(CombinationType) ? _cells.OrderBy(c => -c.Data.CellInfo.Id).ToArray() : _cells;
            foreach (var cell in cells)
            {
                var state = cell.SetState(BingoCellViewState.Streak);
                streaks.Add(state);

                // Task.Delay throws TaskCanceledException if the token is cancelled while it
                // waits, and on either exit the streak tasks already started are not awaited.
                await Task.Delay(CellStreakDelay, cancellationToken);
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }
            }
            await Task.Delay(CellStreakAndFlashDelay, cancellationToken);
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            _flash.Show();
            await Task.WhenAll(streaks);
        }
    }
}
