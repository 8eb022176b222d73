/*
 * Supplies the end-of-free-spins popup for this game. The win and the lose variant are built from
 * the same path template, filled with the current response's free spin mode id.
 * WinPopupPathPattern must be assigned before the base class asks for either popup, or an
 * InvalidOperationException is thrown.
 */
using Linq.Extras;
using BRITEVEX.Machines.Resources;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.UI.Popups;
using System;
using ContentSystem.Scenes;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.GameNRE.Model.Json;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;

namespace BRITEVEX.Machines.MfeSlotGames.Game13522.Slot.FreeSpinsPopup
{
    internal class SlotoHeroesSilverLionEndFreespinsPopupComponent : SeparatedEndFreespinsPopupComponent
    {
        public string WinPopupPathPattern;
        
        public SlotoHeroesSilverLionEndFreespinsPopupComponent(EndFreespinsWithCoinsSharePopupComponentHolder componentHolder) : base(componentHolder)
        {
        }

        protected override PartitionedEndFreespinsPopup GetWinFreeSpinsPopup()
        {
            return MachinesUIFactory.CreateAndInitialize<PartitionedEndFreespinsPopup>(GetPopupPath());
        }

        protected override PartitionedEndFreespinsPopup GetLoseFreeSpinsPopup()
        {
            return MachinesUIFactory.CreateAndInitialize<PartitionedEndFreespinsPopup>(GetPopupPath());
        }

        private string GetPopupPath()
        {
            if (WinPopupPathPattern.IsNullOrEmpty()) throw new InvalidOperationException("The member WinPopupPathPattern cannot be null or empty.");

            // Example: the pattern "slot/popups/freespins/win_{0}.object" with FreeSpinModeId 3
            // gives "slot/popups/freespins/win_3.object", so each mode needs its own asset.
            return string.Format(WinPopupPathPattern, CurrentResponse.FreeSpinModeId);
        }
    }
}
