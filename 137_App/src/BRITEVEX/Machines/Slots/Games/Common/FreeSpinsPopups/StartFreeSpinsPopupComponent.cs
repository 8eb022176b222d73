// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinsPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups
{
    public partial class StartFreeSpinsPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public StartFreeSpinsPopupComponent() { }
        public virtual dynamic AdditionalBuilder { get; set; }
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.FreeSpinsPopupBase CreateFreeSpinsPopupBase(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) => default;
        public virtual void OnStartFreespins(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previous) { }
        public virtual void SetAdditionalPopupBuilder(global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.RetriggerFreeSpinPopupBuilder arg0) { }
        public virtual dynamic SetShowPopupPredicate(global::System.Action<dynamic> arg0) => default;
        public virtual void SetStartPopupBuilder(global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder arg0) { }
        public StartFreeSpinsPopupComponent(global::SF.Common.View.IOverlayFactory loadingOverlayFactory) { }
    }
}
