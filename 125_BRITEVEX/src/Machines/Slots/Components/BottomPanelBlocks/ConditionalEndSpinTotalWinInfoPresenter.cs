/*
 * Puts the total-win info presenter's end-of-spins handling behind a condition. Each time spins
 * end, it builds a fresh condition command from the factory and runs a ConditionalRunActionCommand
 * with the base OnEndSpins as its action.
 */
using System;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    internal class ConditionalEndSpinTotalWinInfoPresenter : ShowTotalWinInfoPresenter
    {
        private readonly Func<ICommandWithResult<bool>> _endSpinConditionFactory;

        public ConditionalEndSpinTotalWinInfoPresenter(ITotalWinInfoBlock infoBlock, IReelStateProvider reelStateProvider, Monosyne.IFramePulse framePulse, BetManager betManager, Func<ICommandWithResult<bool>> endSpinConditionFactory) : base(infoBlock, reelStateProvider, framePulse, betManager)
        {
            _endSpinConditionFactory = endSpinConditionFactory;
        }

        protected override void OnEndSpins()
        {
            // The factory is called on every end of spins, so no condition command is reused from
            // one spin to the next.
            var command = new ConditionalRunActionCommand(_endSpinConditionFactory(), null, base.OnEndSpins);
            command.Execute();
        }
    }
}
