/*
 * Takes the base x-in-row popup icon choice and remaps its icon index through ReplaceMap, keeping
 * the count and size. GetSourceIconId exposes the unmapped base result, and GetIconId returns the
 * mapped one.
 */
using System.Collections.Generic;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.InGameNotifications.API.Contracts.Repository;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Segmentation.API;
using IntIconId = System.Int32;

namespace BRITEVEX.Machines.Games.Game457.Slot.XInRowPopup
{
    class RobinHoodXInRowPopupComponent : XInRowPopupComponent
    {
        /// <summary>
        /// Starts empty, so until it is configured every index maps to itself. SlotComponents457
        /// assigns the shared constants dictionary here, not a copy.
        /// </summary>
        public Dictionary<IntIconId, IntIconId> ReplaceMap = new Dictionary<IntIconId, IntIconId>();

        public RobinHoodXInRowPopupComponent(
            UIFactory uiFactory,
            IOverlayFactory loadingOverlayFactory,
            CommandFactory commandFactory,
            IFeatureProvider featureProvider,
            IInGameNotificationsRepositoryProducer inGameNotificationsRepository,
            GenericCommandProxy commandProxy)
            : base(uiFactory, loadingOverlayFactory, commandFactory, featureProvider, inGameNotificationsRepository, commandProxy)
        {
        }

        public override PopupIconInfo GetIconId(SpinResponseEx response)
        {
            var sourceIconInfo = GetSourceIconId(response);
            // Empty results are returned as they are, without remapping.
            if (sourceIconInfo != PopupIconInfo.Empty)
            {
                return ReplaceIconId(sourceIconInfo);
            }

            return sourceIconInfo;
        }

        public PopupIconInfo GetSourceIconId(SpinResponseEx response)
        {
            return base.GetIconId(response);
        }

        private PopupIconInfo ReplaceIconId(PopupIconInfo source)
        {
            // Example with ReplaceXInRowIconMapping: Index 5 becomes 25, while Index 0 has no key
            // and stays 0.
            var index = ReplaceMap.ContainsKey(source.Index) ? ReplaceMap[source.Index] : source.Index;
            // A new instance is built, so the base result is not changed; only Count, Size and the
            // mapped Index are set on it.
            return new PopupIconInfo
            {
                Count = source.Count,
                Size = source.Size,
                Index = index
            };
        }
    }
}
