/*
 * Builds the start-free-spins popup from a configured path. It writes the accumulated prize pool
 * of a configured progressive feature, formatted as an amount, into a configured text node. The
 * popup then gets a fixed spin count and is shown.
 */
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.TextValueFormatter.Contracts;
using SF.Common.UI;

namespace BRITEVEX.Machines.Games.Game502.Slot.FreeSpins
{
    internal class SweetToothStartFreeSpinPopupBuilder : IFreeSpinPopupBuilder
    {
        private readonly string _path;
        /// <summary>
        /// Passed to WithSpinsWin for every popup, whatever the response says about free spins.
        /// </summary>
        private const string NumberOfFreeSpins = "6";
        private readonly IValueFormatter _amountFormatter;
        private readonly ISlotComponents502Configuration _config;

        public SweetToothStartFreeSpinPopupBuilder(string path, IValueFormatter amountFormatter, ISlotComponents502Configuration config)
        {
            _path = path;
            _amountFormatter = amountFormatter;
            _config = config;
        }

        public FreeSpinsPopupBase CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null)
        {
            var popup = factory.CreateAndInitialize<StartFreeSpinsPopup>(_path);

            var popupRepeatWinValue = popup.Content.Root.FindById<BitmapTextNode>(_config.FreeSpinsPoupupRepeatWinTextNode);
            // The amount shown comes from the current response's progressive data for the
            // configured feature id, not from the spin's win.
            var popupRepeatWinAmount = currentResponse.Progressive.GetProgressAccumulatedPrizePool(_config.FreeSpinsPopupProgressiveFeatureId);
            popupRepeatWinValue.ChangeText(_amountFormatter.Format(popupRepeatWinAmount));

            return popup.WithSpinsWin(NumberOfFreeSpins).ShowPopup();
        }
    }
}
