// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup.SeparatedEndFreespinsPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup
{
    using BRITEVEX.Machines.Resources;
    public partial class SeparatedEndFreespinsPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public bool OnlyFreeSpinsAmountForMegaWin { get; set; } = true;
        public SeparatedEndFreespinsPopupComponent() { }
        public virtual bool CanShare { get; set; }
        protected virtual global::SF.Common.UI.PopupV3<global::BRITEVEX.CommonViews.Contracts.SharingPopupResult> CreateSharingPopup(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previous) => default;
        protected virtual global::System.Threading.Tasks.Task DoBeforeShowFreeSpinsEndPopup() => default;
        public virtual float FadeCoefficient { get; set; }
        public virtual double GetFreeSpinsWinAmount(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) => default;
        protected virtual global::BRITEVEX.Machines.UI.Popups.PartitionedEndFreespinsPopup GetLoseFreeSpinsPopup() => default;
        protected virtual global::BRITEVEX.Machines.UI.Popups.PartitionedEndFreespinsPopup GetWinFreeSpinsPopup() => default;
        public virtual bool HasUserWonDuringFreeSpins(dynamic currentResponse) => default;
        public virtual dynamic LoadingOverlayFactory { get; set; }
        public SeparatedEndFreespinsPopupComponent(global::BRITEVEX.Machines.Slots.Components.PopupsComponents.EndFreespinsWithCoinsSharePopupComponentHolder componentHolder) { }
        protected virtual global::System.Threading.Tasks.Task<global::Core.OperationResult<global::BRITEVEX.CommonViews.Contracts.SharingPopupResult>> ShowPopup(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousResponse) => default;
        public virtual dynamic ViewContext { get; set; }
        public virtual global::System.Func<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx, double> WinAmountCalculator { get; set; }
        /// <summary>How the popup's win amounts are written, as the machines set it.</summary>
        public global::BRITEVEX.TextValueFormatter.Contracts.IValueFormatter Formatter { get; set; }
    }
}
