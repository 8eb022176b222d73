/*
 * Returns starter kit milestone models: by int id, the last one, or the current one.
 */
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Interactor
{
    internal interface IStarterKitExpandedPanelInteractor
    {
        StarterKitMilestoneModel GetMilestoneModelById(int id);
        StarterKitMilestoneModel GetLastMilestoneModel();
        StarterKitMilestoneModel GetCurrentMilestoneModel();
    }
}
