/*
 * Handles the multi-engine "X in a row" popup for this game. Handling can be skipped entirely
 * during free-spin respins when ShowDuringFreeSpinRespin is false. Before the base picks the popup
 * icon, ICON_REPLACEMENT triggers whose source icon is one of ScatterIconsIds are recorded in the
 * inherited ReplaceIconsIdMap as source-to-target pairs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne.Ext;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.InGameNotifications.API.Contracts.Repository;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Utils;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Machines.Games.Game510.Slot.Components
{
    class WickedHeistMultiEngineXInRowPopupComponent : MultiEngineXInRowPopupComponent
    {
        /// <summary>
        /// Set to true in the constructor, so events are skipped only after this is switched to
        /// false.
        /// </summary>
        public bool ShowDuringFreeSpinRespin;
        /// <summary>
        /// With the default empty array, no trigger passes the filter and the map is never touched.
        /// </summary>
        public int[] ScatterIconsIds = new int[0];

        public WickedHeistMultiEngineXInRowPopupComponent(UIFactory uiFactory,
            IOverlayFactory loadingOverlayFactory,
            CommandFactory commandFactory,
            MultiEngineReelConfigComponent configComponent,
            IFeatureProvider featureProvider,
            IInGameNotificationsRepositoryProducer inGameNotificationsRepository,
            GenericCommandProxy commandProxy)
            : base(uiFactory, loadingOverlayFactory, commandFactory, configComponent, featureProvider,
                inGameNotificationsRepository, commandProxy)
        {
            ShowDuringFreeSpinRespin = true;
        }

        private bool HideDuringFreeSpinRespin()
        {
            return !ShowDuringFreeSpinRespin && GameEnvironment.SlotState.IsFreespinRespin;
        }

        public override Task HandleEvent(SpinResponseEx current, SpinResponseEx previous)
        {
            if (HideDuringFreeSpinRespin())
            {
               // Returns a completed task, so the caller continues without any popup being
               // handled.
               return TaskUtils.CompletedTask;
            }

            return base.HandleEvent(current, previous);
        }

        protected override PopupIconInfo GetCorrectIconId(CombinationInfo[] winLines, SpinResponseEx response)
        {
            // The inherited map is updated first, ahead of the base icon lookup for the same
            // response.
            SetIconReplacement(response);

            return base.GetCorrectIconId(winLines, response);
        }

        private void SetIconReplacement(SpinResponseEx response)
        {
            if (response.FeaturesTrigger.Length == 0) return;

            var replaceTriggers = response.FeaturesTrigger
				.ByTriggerType("ICON_REPLACEMENT")
				.GetChangeIconValues()
				.Where(i => ScatterIconsIds.Contains(i.fromIcon))
				.ToList();

            if (!replaceTriggers.Any()) return;

            // A missing or empty map is replaced with a new dictionary; a map with entries is kept
            // and added to.
            if (ReplaceIconsIdMap.IsNullOrEmpty())
            {
                ReplaceIconsIdMap = new Dictionary<int, int>();
            }

            foreach (var replaceTrigger in replaceTriggers)
            {
                // The first target recorded for a source icon wins, and the map is not cleared
                // here. For example, 10→3 followed later by 10→5 keeps 3.
                ReplaceIconsIdMap.AddIfKeyNotExists(replaceTrigger.fromIcon, replaceTrigger.toIcon);
            }
        }
    }
}
