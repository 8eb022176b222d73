/*
 * Sets up the sticky scatter promo's icons once at initialization, doing nothing when the promo is
 * off. In the initial reels it changes the sticked wild id to id + 2. It injects the special
 * scatter's id + 2 variant, 2 at a time with the slot row count as length, into the static, free
 * spin, regular and gift spin strips. The reels used come from ReelsToInjectIds. Both promo ids
 * and their + 2 variants are then added to the scatter and wild icon groups.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.SlotEngine;

namespace BRITEVEX.Machines.Slots.Components.Promotions.StickyScatter
{
    internal class StickyScatterPromotionInitializeComponent : PromotionsInitializeComponent, IFeatureCore
    {
        /// <summary>
        /// Set only by InitData; if InitData has not filled it, null is what reaches the injector.
        /// </summary>
        public List<int> ReelsToInjectIds;
        private readonly StickyScatterPromoRepository _repository;

        public StickyScatterPromotionInitializeComponent(PromotionsRepositoryComponent repositoryComponent)
        {
            _repository = repositoryComponent.GetRepository<StickyScatterPromoRepository>();
        }

        protected override void OnInitialize()
        {
            if (!_repository.PromoEnabled)
            {
                return;
            }

            ReelsProbe.ReplaceIconWithOtherIcon(StartGameResponse.InitialReels, _repository.PromotionStickedWildIconId,
                _repository.PromotionStickedWildIconId + 2);
            InjectIcon(_repository.PromotionSpecialScatterIconId + 2, 2, Params.SlotRows);

            AddPromoIconsToSpecialIconGroups();
        }

        private void InjectIcon(int icon, int quantity, int length)
        {
            var injector = new PromotionsIconInjector(Scenes.ReelScene.Game.Random, new[]
            {
                GameEnvironment.GameConfig.StaticConfig.SpinedReels,
                GameEnvironment.GameConfig.FreeSpinConfig.SpinedReels,
                GameEnvironment.GameConfig.RegularSpinConfig.SpinedReels,
                GameEnvironment.GameConfig.GiftSpinConfig.SpinedReels
            });

            injector.Inject(icon, quantity, length, ReelsToInjectIds, 0, null);
        }

        private void AddPromoIconsToSpecialIconGroups()
        {
            Params.ScatterIcons.Add(_repository.PromotionSpecialScatterIconId);
            Params.ScatterIcons.Add(_repository.PromotionSpecialScatterIconId + 2);
            Params.WildIcons.Add(_repository.PromotionStickedWildIconId);
            Params.WildIcons.Add(_repository.PromotionStickedWildIconId + 2);
        }

        public void InitData(Dictionary<string, object> data)
        {
            // A dictionary with at most one entry is ignored, even when that single entry is
            // ReelsToInjectIds.
            if (data == null || data.Count <= 1)
            {
                return;
            }

            if (data.ContainsKey("ReelsToInjectIds"))
            {
                ReelsToInjectIds =
                    ArtEngine.Core.ArtEngine.SlotEngineExt.GetIntArr(data["ReelsToInjectIds"]).ToList();
            }
        }
    }
}
