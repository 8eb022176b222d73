/*
 * Keeps the sorcerer elements end-of-free-spins popup behavior and changes only which popup type
 * is built.
 */
using BRITEVEX.Machines.Games.Game407.Slot.FreeSpins;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.UI.Popups;
using SF.Common.View;

namespace BRITEVEX.Machines.Games.Game513.Slot.FreeSpins
{
    internal class LetMagicHappenEndFreeSpinsPopupComponent : SorcererElementsEndFreeSpinsPopupComponent
    {
        public LetMagicHappenEndFreeSpinsPopupComponent(EndFreespinsWithCoinsSharePopupComponentHolder componentHolder) : base(componentHolder)
        {
        }

        /// <summary>
        /// Each call has the UI factory create and initialize a new partitioned popup, and this
        /// override keeps no reference to it.
        /// </summary>
        protected override PartitionedEndFreespinsPopup GetWinFreeSpinsPopup()
        {
            return this.MachinesUIFactory.CreateAndInitialize<PartitionedEndFreespinsPopup>();
        }
    }
}
