/*
 * Redirects icon lookup in the N-in-row popup so that ids listed in Params.LongIcons are fetched
 * under a shifted id from the base implementation.
 */
using System.Linq;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.InGameNotifications.API.Contracts.Repository;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.UI;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents
{
	public class LongIconNInRowPopupComponent :NInRowPopupComponent
    {
        public LongIconNInRowPopupComponent(UIFactory uiFactory, IOverlayFactory loadingOverlayFactory,
            CommandFactory commandFactory, IFeatureProvider featureProvider,
            IInGameNotificationsRepositoryProducer inGameNotificationsRepository,
            GenericCommandProxy commandProxy)
            : base(uiFactory, loadingOverlayFactory, commandFactory, featureProvider, inGameNotificationsRepository,
                commandProxy)
        {
        }

        protected override IconsSceneObject GetIconSprite(int iconId, Monosyne.Size size)
        {
            // Ids found in LongIcons are offset by 32 before the base lookup, and other ids pass
            // through unchanged; for example, long icon 5 is looked up as 37 and ordinary icon 5
            // as 5.
            return base.GetIconSprite(Params.LongIcons.Any(x => x.Icon == iconId) ? iconId + 32 : iconId, size);
        }
    }
}
