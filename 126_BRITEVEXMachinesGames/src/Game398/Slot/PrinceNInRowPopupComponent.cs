/*
 * Adjusts the N-in-row lobby popup so that a draw made only of wild icons counts as correct
 * without consulting the base check.
 */
namespace BRITEVEX.Machines.Games.Game398.Slot
{
    internal class PrinceNInRowPopupComponent : 
        BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.NInRowPopupComponent
    {
        public PrinceNInRowPopupComponent(SF.Common.View.UIFactory uiFactory, 
            SF.Common.View.IOverlayFactory loadingOverlayFactory, 
            BRITEVEX.AutofacExtensions.Factories.CommandFactory commandFactory, 
            BRITEVEX.Segmentation.API.IFeatureProvider featureProvider, 
            
            BRITEVEX.InGameNotifications.API.Contracts.Repository.IInGameNotificationsRepositoryProducer 
            inGameNotificationsRepository, BRITEVEX.EventBusExtensions.Commands.GenericCommandProxy commandProxy) : 
            base(uiFactory, loadingOverlayFactory, commandFactory, featureProvider, inGameNotificationsRepository, 
                 commandProxy)
        {
            return;
        }
        
        /// <summary>
        /// Scans drawIds and defers to the base check at the first id not in slotParams.WildIcons.
        /// If every id is wild, or drawIds is empty, it returns true. Example: with WildIcons
        /// holding 2 and 19, drawIds {2, 19} gives true, while {2, 5} lets the base decide. A null
        /// drawIds throws in the foreach.
        /// </summary>
        protected override bool IsIdCorrect(int id, BRITEVEX.Machines.Slots.Info.SlotParams slotParams, int[] drawIds)
        {
            foreach (int num in drawIds)
            {
                if (!slotParams.WildIcons.Contains(num))
                {
                    return base.IsIdCorrect(id, slotParams, drawIds);
                }
            }
            return true;
        }
    }
}
