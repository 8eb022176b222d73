/*
 * Chooses which free-spins popup, if any, follows a spin response. The start popup appears when
 * the next spin is the first free spin, or when the last respin has ended with exactly 5 free
 * spins left. The additional popup appears when a free spin follows with exactly 6 left. Between
 * OnStart and OnStop, the end of a general respin also routes its response into OnStartFreespins,
 * as both the previous and the current response.
 */
using Monosyne.Fsm.Utils;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using SF.Common.View;

namespace BRITEVEX.Machines.Games.Game502.Slot.FreeSpins
{
    internal class SweetToothStartFreeSpinsPopupComponent : StartFreeSpinsPopupComponent
    {
        private const int FreeSpinLeftAfterCoinGrab = 5;
        private const int FreeSpinLeftAfterRetriggerFreeSpins = 6;

        public SweetToothStartFreeSpinsPopupComponent(IOverlayFactory loadingOverlayFactory) : base(loadingOverlayFactory)
        {
        }

        protected override void OnStart()
        {
            base.OnStart();
            GameEnvironment.SlotState.StopGeneralRespin += OnRespinEnd;
        }

        private void OnRespinEnd(SpinResponseEx response)
        {
            OnStartFreespins(response, response);
        }

        protected override void OnStop()
        {
            // Detaches before the base stop, the reverse of OnStart's order, so the handler cannot
            // fire while the base is shutting down.
            GameEnvironment.SlotState.StopGeneralRespin -= OnRespinEnd;
            base.OnStop();
        }

        /// <summary>
        /// The checks are ordered, and the start popup wins. Example: a first free spin with 6 left
        /// gets the start popup, not the additional one. A free spin with 6 left that is not the
        /// first gets the additional popup. Any other response, or a null builder, returns null.
        /// </summary>
        protected override FreeSpinsPopupBase CreateFreeSpinsPopupBase(SpinResponseEx currentResponse)
        {
            FreeSpinsPopupBase popup = null;
            if (currentResponse.Spin.NextSpinWillBeFirstFreeSpin || NextSpinWillBeFirstFreeSpinsAfterCoinGrab(currentResponse))
            {
                popup = Builder?.CreatePopup(MachinesUIFactory, currentResponse, StartGameResponse);
            }
            else if (currentResponse.Spin.NextSpinWillBeFreeSpin && currentResponse.Spin.FreeSpinsLeft == FreeSpinLeftAfterRetriggerFreeSpins)
            {
                popup = AdditionalBuilder?.CreatePopup(MachinesUIFactory, currentResponse);
            }
            return popup;
        }

        private bool NextSpinWillBeFirstFreeSpinsAfterCoinGrab(SpinResponseEx currentResponse)
        {
            return currentResponse.Respin.WasLastRespin && currentResponse.Spin.NextSpinWillBeFreeSpin && currentResponse.Spin.FreeSpinsLeft == FreeSpinLeftAfterCoinGrab;
        }
    }
}
