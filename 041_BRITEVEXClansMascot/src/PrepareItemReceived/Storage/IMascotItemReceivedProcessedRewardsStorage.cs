/*
 * Tracks reward ids that are already processed, so callers can skip a reward once it is marked.
 */
namespace BRITEVEX.ClansMascot.PrepareItemReceived.Storage
{
    public interface IMascotItemReceivedProcessedRewardsStorage
    {
        bool IsAlreadyProcessed(string rewardId);
        void MarkAsProcessed(string rewardId);
    }
}
