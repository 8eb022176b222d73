/*
 * Read side of the mission view model. Events fire on slot state and panel UI config updates, and
 * getters expose the current config and state. OnFlameUpdated is the call paired with the
 * IsFlameNeedsToUpdate flag.
 */
using System;
using BRITEVEX.StoriesMissions.Model.Panel;

namespace BRITEVEX.StoriesMissions.Model.ViewModel
{
    public interface IStoriesMissionViewModelObservable
    {
        event Action<StoriesMissionSlotState> SlotStateUpdated;
        event Action<StoriesMissionPanelUiConfig> PanelUiConfigUpdated;
        StoriesMissionPanelConfig MissionConfig { get; }
        StoriesMissionPanelUiConfig StoriesMissionPanelUiConfig { get; }
        StoriesMissionSlotState SlotState { get; }
        bool IsFlameNeedsToUpdate { get; }
        // Indicates that Progress was obtained from model, but not applied.
        bool IsMissionPostponed { get; }

        void OnFlameUpdated();
    }
}
