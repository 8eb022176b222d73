/*
 * Shows the max-bet tooltip with BetManager.MaxTotalBet and hides it on the next touch release,
 * after which the touch handler removes itself.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    using Monosyne;
    using Monosyne.Input;

    using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
    using System;

    public class MaxBetTooltipBlock : IDisposable
    {
        protected readonly BetManager BetManager;

        private readonly Game _game;

        private readonly IMaxBetTooltip _tooltip;

        public MaxBetTooltipBlock(Game game, IMaxBetTooltip tooltip, BetManager betManager)
        {
            this._game = game;
            this._tooltip = tooltip;
            this.BetManager = betManager;
        }

        public void Show()
        {
            this._tooltip.Show(this.GetTooltipValue());
            this._game.Platform.TouchPanel.Up += this.TouchPanelOnUp;
        }

        public void Dispose()
        {
            // Removes the touch handler in case the tooltip is still waiting for a release when
            // the owner disposes this block.
            this._game.Platform.TouchPanel.Up -= this.TouchPanelOnUp;
        }

        /// <summary>
        /// Virtual so a subclass can show a value other than the maximum total bet.
        /// </summary>
        protected virtual double GetTooltipValue()
        {
            return this.BetManager.MaxTotalBet;
        }

        private void TouchPanelOnUp(Touch touch, Touch touch1)
        {
            this._game.Platform.TouchPanel.Up -= this.TouchPanelOnUp;
            this._tooltip.Hide();
        }
    }
}
