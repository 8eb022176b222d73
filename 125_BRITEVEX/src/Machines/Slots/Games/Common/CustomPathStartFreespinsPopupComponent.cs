/*
 * Replaces the popups shown when free spins start and when more free spins are added (retrigger)
 * with popups built from configurable resource paths. The base component's popups are used
 * whenever a path is null or empty. The paths are set through the two setters, which must run
 * before the base component requests a popup.
 */
using SF.Common.View;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;
using BRITEVEX.Machines.UI.Popups;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Libraries.Anticipators.Components;
using Linq.Extras;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public class CustomPathStartFreespinsPopupComponent : FixedStartFreeSpinsPopupComponent
    {
        protected string StartPopupPath;
        protected string RetriggerPopupPath;

        public CustomPathStartFreespinsPopupComponent(IOverlayFactory loadingOverlayFactory)
            : base(loadingOverlayFactory)
        { }

        public void SetStartPopupPath(string resourcePath)
        {
            StartPopupPath = resourcePath;
        }

        public void SetRetriggerPopupPath(string resourcePath)
        {
            RetriggerPopupPath = resourcePath;
        }

        protected override PartitionedStartFreespinsPopup GetStartFreeSpinsPopup()
        {
            // A non-empty path makes the UI factory load and initialize the start popup from that
            // resource. Otherwise the base popup is returned.
            if (!StartPopupPath.IsNullOrEmpty())
            {
                return MachinesUIFactory.CreateAndInitialize<PartitionedStartFreespinsPopup>(StartPopupPath);
            }
            return base.GetStartFreeSpinsPopup();
        }

        protected override PartitionedStartFreespinsPopup GetAddFreespinsPopup()
        {
            // The retrigger path only affects the add-free-spins popup. An empty value falls back
            // to the base implementation.
            if (!RetriggerPopupPath.IsNullOrEmpty())
            {
                return MachinesUIFactory.CreateAndInitialize<PartitionedStartFreespinsPopup>(RetriggerPopupPath);
            }
            return base.GetAddFreespinsPopup();
        }
    }
}
