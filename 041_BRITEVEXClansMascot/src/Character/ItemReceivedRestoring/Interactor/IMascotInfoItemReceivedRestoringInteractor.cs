/*
 * Maps milestone ids to item ids, either as a batch or as one base item per milestone.
 */
namespace BRITEVEX.ClansMascot.Character.ItemReceivedRestoring.Interactor
{
    public interface IMascotInfoItemReceivedRestoringInteractor
    {
        string[] GetItemsForMilestones(int[] milestoneIdList);
        string GetBaseItemForMilestone(int milestoneId);
    }
}
