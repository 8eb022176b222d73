/*
 * Chooses which end-of-free-spins popup to build from the current response's free-spin mode. Modes
 * listed in WheelBonusFsModes get the bonus-wheel popup path, and every other mode gets the
 * regular win popup path. SetConfig must run before the popup is requested, because
 * GetWinFreeSpinsPopup reads the configuration directly.
 */
using BRITEVEX.Machines.Games.Game486.Slot.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.UI.Popups;
using System.Linq;

namespace BRITEVEX.Machines.Games.Game516.Slot.FreeSpinPopup
{
    internal class HighLifeMysteryEndFreeSpinsPopupComponent : HighLifeDiamondsEndFreespinsPopupComponent
    {
        private ISlotComponents516Configuration _configuration;

        public HighLifeMysteryEndFreeSpinsPopupComponent(EndFreespinsWithCoinsSharePopupComponentHolder componentHolder) : base(componentHolder)
        {
        }

        public void SetConfig(ISlotComponents516Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override PartitionedEndFreespinsPopup GetWinFreeSpinsPopup()
        {
            WinPopupPath = _configuration.FreeSpinsWinPopupPath;
            if (_configuration.WheelBonusFsModes.Contains(CurrentResponse.FreeSpinModeId))
            {
                WinPopupPath = _configuration.FreeSpinsWinBonusWheelPopupPath;
            }

            return MachinesUIFactory.CreateAndInitialize<PartitionedEndFreespinsPopup>(WinPopupPath);
        }
    }
}
