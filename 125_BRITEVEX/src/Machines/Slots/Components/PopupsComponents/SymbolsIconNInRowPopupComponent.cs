/*
 * Uses an alternate sprite for symbols listed in Params.Symbols by offsetting their icon id before
 * the base lookup.
 */
using System.Linq;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.InGameNotifications.API.Contracts.Repository;
using BRITEVEX.Machines.UI;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents
{
    class SymbolsIconNInRowPopupComponent : NInRowPopupComponent
    {
        public SymbolsIconNInRowPopupComponent(UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, CommandFactory commandFactory, IFeatureProvider featureProvider, IInGameNotificationsRepositoryProducer inGameNotificationsRepository, EventBusExtensions.Commands.GenericCommandProxy commandProxy) : base(uiFactory, loadingOverlayFactory, commandFactory, featureProvider, inGameNotificationsRepository, commandProxy)
        {
        }

        protected override IconsSceneObject GetIconSprite(int iconId, Monosyne.Size size)
        {
            // Example: if Params.Symbols contains index 5, icon 5 is drawn with sprite id 37,
            // while an unlisted icon 7 keeps id 7.
            return base.GetIconSprite(Params.Symbols.Any(x => x.Index == iconId) ? iconId + 32 : iconId, size);
        }
    }
}
