// Written from the program's callers: BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup.SeparatedEndFreespinsPopupComponent is used here but not held by this program.
// The end-of-free-spins popup component with separate win and lose popups: the end-of-free-spins component with coin
// sharing, whose sharing popup is the win popup (with the free spins' win and count, sharing offered when allowed) or,
// when the free spins won nothing (0.01 or less), the lose popup; the win amount is the machine's calculator's when it
// sets one. A machine may act before the popup shows (DoBeforeShowFreeSpinsEndPopup) and show it its own way (ShowPopup).
using System;
using System.Threading.Tasks;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.UI.Popups;
using ContentSystem.Scenes;
using Core;
using SF.Common.UI;

namespace BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup
{
    public class SeparatedEndFreespinsPopupComponent : EndFreespinsWithCoinsSharePopupComponent
    {
        private const string LosePopupPath = "slot/popups/freespins/lose/scene.object";
        private const double NoWinAmount = 0.01;

        public SeparatedEndFreespinsPopupComponent(EndFreespinsWithCoinsSharePopupComponentHolder componentHolder) : base(componentHolder)
        {
        }

        /// <summary>Whether the win popup may offer sharing.</summary>
        public virtual bool CanShare { get; set; } = true;

        /// <summary>How dark the backdrop behind the popup is, as the machines set it.</summary>
        public virtual float FadeCoefficient { get; set; }

        /// <summary>The free spins' win, as the machine works it out (the default one when unset).</summary>
        public virtual Func<SpinResponseEx, double> WinAmountCalculator { get; set; }

        /// <summary>How the popup's win amounts are written, as the machines set it.</summary>
        public global::BRITEVEX.TextValueFormatter.Contracts.IValueFormatter Formatter { get; set; }

        /// <summary>The view context the popup is shown in.</summary>
        protected IViewContext ViewContext => GlobalViewContext;

        protected override double GetFreeSpinsWinAmount(SpinResponseEx response) =>
            WinAmountCalculator != null ? WinAmountCalculator(response) : base.GetFreeSpinsWinAmount(response);

        public virtual bool HasUserWonDuringFreeSpins(SpinResponseEx currentResponse) => GetFreeSpinsWinAmount(currentResponse) > NoWinAmount;

        protected virtual PartitionedEndFreespinsPopup GetWinFreeSpinsPopup() => MachinesUIFactory.CreateAndInitialize<PartitionedEndFreespinsPopup>();

        protected virtual PartitionedEndFreespinsPopup GetLoseFreeSpinsPopup() =>
            MachinesUIFactory.CreateAndInitialize<PartitionedEndFreespinsPopup>(LosePopupPath, SceneVersion.SF150);

        protected override PopupV3<SharingPopupResult> CreateSharingPopup(SpinResponseEx current, SpinResponseEx previous)
        {
            var hasWin = HasUserWonDuringFreeSpins(current);
            var popup = hasWin ? GetWinFreeSpinsPopup() : GetLoseFreeSpinsPopup();
            if (Formatter != null)
                popup.WithFormatter(Formatter);
            popup.WithParams(GetFreeSpinsWinAmount(current));
            popup.WithSpinsWin(current.TotalFreeSpins);
            popup.WithBgSound(true);
            popup.WithSharing(hasWin && CanShare);
            popup.WithSharingState(MachinePopupSharingSettings.MachinePopupSharingEnabled.Value);
            return popup;
        }

        protected virtual Task DoBeforeShowFreeSpinsEndPopup() => Task.CompletedTask;

        protected virtual Task<OperationResult<SharingPopupResult>> ShowPopup(SpinResponseEx currentResponse, SpinResponseEx previousResponse) =>
            base.PresentEndFreespinPopup(currentResponse, previousResponse);

        protected override async Task<OperationResult<SharingPopupResult>> PresentEndFreespinPopup(SpinResponseEx current, SpinResponseEx previous)
        {
            await DoBeforeShowFreeSpinsEndPopup();
            return await ShowPopup(current, previous);
        }
    }
}
