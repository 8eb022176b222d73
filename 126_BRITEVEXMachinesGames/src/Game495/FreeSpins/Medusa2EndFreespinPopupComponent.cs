/*
 * End-of-free-spins share popup that counts the free-spins total as the free-spins amount plus the
 * initial free-spins win amount, both for the reported win and for the popup it builds.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Utils;
using BRITEVEX.CommonViews.Contracts;
using SF.Common.UI;
using ReelsEngine.BaseGame.StateMachine.States;

namespace BRITEVEX.Machines.Games.Game495.FreeSpins
{
    class Medusa2EndFreespinPopupComponent : ShareEndFreespinPopupComponent
    {
        public Medusa2EndFreespinPopupComponent(EndFreespinsWithCoinsSharePopupComponentHolder componentHolder) : base(componentHolder)
        {
        }

        protected override double GetFreeSpinsWinAmount(SpinResponseEx response)
        {
            return response.FreeSpinsAmount + response.InitialFsWinAmount;
        }

        protected override PopupV3<SharingPopupResult> CreateSharingPopup(SpinResponseEx current, SpinResponseEx previous)
        {
            // The third parameter is true only when no gift free spins came before this response
            // and FreeSpinsAmount exceeds the compare tolerance; for example, FreeSpinsAmount 0
            // with InitialFsWinAmount 50 shows 50 while the flag is false.
            return MachinesUIFactory.CreateAndInitialize<ShareEndFreespinPopup>()
                                    .WithParams(current.FreeSpinsAmount + current.InitialFsWinAmount,
                                                current.TotalFreeSpins,
                                                !HadGiftFreeSpinsBeforeCurrentResponse && current.FreeSpinsAmount > MathUtils.CompareTolerance)
                                    .WithSharingState(MachinePopupSharingSettings.MachinePopupSharingEnabled.Value);
        }
    }
}
