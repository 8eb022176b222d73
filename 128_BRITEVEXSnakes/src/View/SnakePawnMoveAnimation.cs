/*
 * Extends the base pawn move with a shield step. After the base run finishes, and only if no stop
 * was requested, it awaits the used or wasted shield animation for the move and then ends the
 * jumps through the base StopJumps.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.BoardGame;
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.View;
using BRITEVEX.BoardGame.View.Interface;
using BRITEVEX.BoardGame.View.Model;

namespace BRITEVEX.Snakes.View
{
    public class SnakePawnMoveAnimation : PawnMoveAnimation
    {
        public SnakePawnMoveAnimation(
            Game game,
            IBoardPawn pawn,
            BoardPositionCalculator positionCalculator,
            CancellationToken stopToken,
            PawnAnimationViewModel viewModel)
            : base(game, pawn, positionCalculator, stopToken, viewModel)
        {
        }

        public override async Task RunPawn(BoardMovesModel movesModel, Action<int> onOneCellPassed)
        {
            await base.RunPawn(movesModel, onOneCellPassed);
            if (StopToken.IsCancellationRequested) return;
            await HandleShieldAnimation(movesModel.Shield);
        }

        /// <summary>
        /// Does nothing, so any call through this override, including any made from the base
        /// RunPawn, completes at once. The jumps are stopped by base.StopJumps after the shield
        /// animation.
        /// </summary>
        protected override Task StopJumps()
        {
            return Task.CompletedTask;
        }

        private async Task HandleShieldAnimation(ShieldStatus shield)
        {
            if (Pawn is ISnakeBoardPawn snakePawn)
            {
                switch (shield)
                {
                    case ShieldStatus.Used:
                        await snakePawn.ShowUsedShieldAnimation();
                        break;

                    case ShieldStatus.Wasted:
                        await snakePawn.ShowWastedShieldAnimation();
                        break;
                }
            }

            // Reached for every status and pawn type. Only Used and Wasted on an ISnakeBoardPawn
            // play a shield animation first.
            await base.StopJumps();
        }
    }
}
