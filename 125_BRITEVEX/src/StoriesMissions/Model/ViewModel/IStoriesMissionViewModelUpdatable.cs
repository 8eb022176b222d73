/*
 * Write side of the mission view model: replaces the mission config, panel UI config or slot
 * state, or calls Reset.
 */
using BRITEVEX.StoriesMissions.Model.Panel;

namespace BRITEVEX.StoriesMissions.Model.ViewModel
{
    public interface IStoriesMissionViewModelUpdatable
    {
        void UpdateMissionConfig(StoriesMissionPanelConfig missionConfig);
        void UpdatePanelUiConfig(StoriesMissionPanelUiConfig panelUiConfig);
        void UpdateSlotState(StoriesMissionSlotState slotState);
        void Reset();
    }
}
