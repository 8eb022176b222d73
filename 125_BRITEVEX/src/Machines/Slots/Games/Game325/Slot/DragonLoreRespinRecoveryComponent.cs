/*
 * Chooses the recovery popup data by spin kind: a response reporting zero total free spins gets
 * the regular-spin data set, and any other count gets the free-spin set.
 */
using System;
using SF.Common.View;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.FreeFallSlot.Components;

namespace BRITEVEX.Machines.Slots.Games.Game325.Slot
{
    internal class DragonLoreRespinRecoveryComponent : RespinRecoveryComponent
    {
        public DragonLoreRespinRecoveryComponent(UIFactory uiFactory, IOverlayFactory loadingOverlayFactory) : base(uiFactory, loadingOverlayFactory)
        {
        }

        protected override Tuple<string, string, string> CollectPopupData(SpinResponseEx response)
        {
            return response.TotalFreeSpins == 0 ? RegularSpinDataSet : FreeSpinDataSet;
        }
    }
}
