/*
 * Contract for the main trophy panel's data. Refresh loads asynchronously, returns a boolean and
 * accepts a stop token. Properties expose the panel view data, machine icon, progress text,
 * status, highlight id and promo flag. SetSelectedItem and GetTrophyInfo both work by trophy id.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.MainPanel.Model;

namespace BRITEVEX.Trophies.MainPanel.Interactor
{
    public interface ITrophiesMainPanelInteractor
    {
        IReadOnlyList<TrophiesPanelViewData> TrophiesViewData { get; }
        TrophiesMachineIconModel MachineIconModel { get; }
        string MachineProgress { get; }
        TrophiesStatus MachineStatus { get; }
        int TrophiesIdToHighlight { get; }

        Task<bool> Refresh(CancellationToken stopToken);

        void SetSelectedItem(int trophyId);

        TrophiesPanelViewData GetTrophyInfo(int trophyId);

        bool HasActivePromo { get; }
    }
}
