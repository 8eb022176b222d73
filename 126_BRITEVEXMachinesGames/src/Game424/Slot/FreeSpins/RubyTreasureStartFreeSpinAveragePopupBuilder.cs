/*
 * Extends the start-free-spins popup builder for the average-bet popup. It lets the base builder
 * create the popup and fill its wild-reel and game-field text. It then writes the bet manager's
 * current TotalBet, formatted by the injected formatter, into "txt_average_bet".
 */
using SF.Common.UI;

using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.TextValueFormatter.Contracts;

using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;

using IValueFormatter = BRITEVEX.TextValueFormatter.Contracts.IValueFormatter;

namespace BRITEVEX.Machines.Games.Game424.Slot.FreeSpins
{
    using TextHelpers = Monosyne.Ext.Utils.TextHelpers;
    internal class RubyTreasureStartFreeSpinAveragePopupBuilder : RubyTreasureStartFreeSpinPopupBuilder
    {
        private readonly BetManager _betManager;
        private readonly IValueFormatter _valueFormatter;

        /// <summary>
        /// The wrapped builder goes to the base class, which does the shared text filling.
        /// </summary>
        public RubyTreasureStartFreeSpinAveragePopupBuilder(IFreeSpinPopupBuilder builder, BetManager betManager, IValueFormatter valueFormatter) : base(builder)
        {
            _betManager = betManager;
            _valueFormatter = valueFormatter;
        }

        public override FreeSpinsPopupBase CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null)
        {
            // startGameResponse is not passed on, so the base builder gets its default null.
            var popup = base.CreatePopup(factory, currentResponse);

            // The bet shown is whatever TotalBet holds at build time, so the popup needs a
            // "txt_average_bet" node and a bet manager that is already up to date.
            TextHelpers.ChangeText(popup.Content.Root.FindById<BitmapTextNode>("txt_average_bet"), _valueFormatter.Format(_betManager.TotalBet));

            return popup;
        }
    }
}
