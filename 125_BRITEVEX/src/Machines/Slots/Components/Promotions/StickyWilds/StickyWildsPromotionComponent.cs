/*
 * Turns promotional icons into sticky wilds during regular free spins. At initialization, the
 * promo ids are registered as wilds and borrow an existing wild's art, animation and sound. Each
 * spin response has its promo icons replaced by a regular wild id, and their cells are recorded;
 * the next stop transition then sticks any cells not yet stuck. Stuck cells persist until the
 * end-of-free-spins transition clears them, and a restored game sticks them again from the
 * restored indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Logging;
using Monosyne.Ext;
using ReelsEngine;
using SF.Common.Logging;
using SF.Meta;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Infra.Base;
using BRITEVEX.Machines.Slots.Components.Infra.Random;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.StickyIcons;
using BRITEVEX.Machines.UI;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds
{
    class StickyWildsPromotionComponent : SlotComponentBase
    {
        private StickyIconsAnimator WildAnimator { get; set; }
        protected StickyWildsPromotionRepository PromoInfo;
        private bool _validResources;

        /// <summary>
        /// Cells (reel, line) already holding a sticky wild in the current free-spin series; each
        /// cell is stuck only once.
        /// </summary>
        private readonly List<Tuple<int, int>> _currentWildsMap = new List<Tuple<int, int>>();
        private readonly List<Tuple<int, int>> _allWildsMap = new List<Tuple<int, int>>();
        /// <summary>
        /// Copy of the view reels taken before promo icons are replaced, so the original promo id
        /// of a cell can still be read.
        /// </summary>
        private List<List<int>> _currentReels = new List<List<int>>();

        public StickyWildsPromotionComponent(PromotionsRepositoryComponent repositoryComponent)
        {
            PromoInfo = repositoryComponent.GetRepository<StickyWildsPromotionRepository>();
        }

        protected override void OnInitialize()
        {
            // With the promo off or no wild icon to borrow visuals from, nothing is set up, and
            // OnStart also returns early because _validResources stays false.
            if (!PromoInfo.PromoEnabled || !Params.WildIcons.Any()) return;

            _validResources = true;
            // Setup is abandoned if any promo id already has a static icon mapping, so existing
            // mappings are not overwritten.
            foreach (var stickyIconIndex in PromoInfo.StickyPromoIconIndexes)
            {
                if (GameEnvironment.IconModel.StaticIconsMapping.ContainsKey(stickyIconIndex)) // Существует ли во всех маппингах иконки
                    _validResources = false;
            }

            if (!_validResources) return;

            int index = 0;
            foreach (var stickyIconIndex in PromoInfo.StickyPromoIconIndexes)
            {
                // The promo id is appended before the read. With WildIcons [10] and promo id 50,
                // the list becomes [10, 50] and index 0 yields 10, so id 50 borrows the static,
                // animated and sound mappings of wild 10.
                Params.WildIcons.Add(stickyIconIndex);
                int prev = Params.WildIcons[index++];
                GameEnvironment.IconModel.StaticIconsMapping[stickyIconIndex] = prev;
                GameEnvironment.IconModel.AnimatedIconsMapping[stickyIconIndex] = prev;
                GameEnvironment.IconModel.SoundsMapping[stickyIconIndex] = prev;
                PrepareAnimatorAndComparer(stickyIconIndex);
            }
        }

        private void PrepareAnimatorAndComparer(int promoWildIconId)
        {
            WildAnimator = new StickyIconsAnimator(GameEnvironment.ReelEngine, null);

            var iconsSceneObject = (IconsSceneObject)GameEnvironment.IconRenderObject;
            iconsSceneObject.IconDrawOrderComparer = new CompositeComparer<IconsInfo>(
                new StickyWildsPromotionComparer(promoWildIconId),
                iconsSceneObject.IconDrawOrderComparer
            );
        }

        protected override void OnStart()
        {
            if (!PromoInfo.PromoEnabled || !_validResources) return;

            InitializeAnimations();
            MakeBasicSubscriptions();
            SubscribeAdditionalStates(PromoInfo.StickyPromoIconIndexes);
        }

        private void InitializeAnimations()
        {
            // set into lazy action without to allow transition yet to initialize. 
            var baseStopToEndFreeSpinAnim = StateMachine.StopToEndFreeSpin.Action;
            // The base action is read before SetLazyAnimation replaces it and is captured by the
            // lambda, so the original end-of-free-spins animation still plays after the sticky
            // wilds are removed. An empty action is used if there was none.
            StateMachine.StopToEndFreeSpin.SetLazyAnimation(r =>
            {
                return new SeriesAction(BuildRemoveStickyWildsAnimation(), baseStopToEndFreeSpinAnim ?? new EmptyIntervalAction());
            });
        }

        private void MakeBasicSubscriptions()
        {
            StateMachine.InitGame.ParamedEntered += InitGameOnEntered;
            StateMachine.MakeRequest.ParamedEntered += MakeRequestOnEntered;
        }

        private void SubscribeAdditionalStates(List<int> promoIconIndexes)
        {
            // Same capture pattern: each of the four stop transitions first plays the sticking
            // animation and then its original action.
            var baseStopToBonusAnim = StateMachine.StopToBonus.Action;
            var baseStopToScatterAnim = StateMachine.StopToScatter.Action;
            var baseStopToFreeSpinAnim = StateMachine.StopToFreeSpin.Action;
            var baseStopToBeginFreeSpinAnim = StateMachine.StopToBeginFreeSpin.Action;
            StateMachine.StopToBonus.SetLazyAnimation(r => WrapCreateAnimation(baseStopToBonusAnim, promoIconIndexes));
            StateMachine.StopToScatter.SetLazyAnimation(r => WrapCreateAnimation(baseStopToScatterAnim, promoIconIndexes));
            StateMachine.StopToFreeSpin.SetLazyAnimation(r => WrapCreateAnimation(baseStopToFreeSpinAnim, promoIconIndexes));
            StateMachine.StopToBeginFreeSpin.SetLazyAnimation(r => WrapCreateAnimation(baseStopToBeginFreeSpinAnim, promoIconIndexes));
        }

        protected override void OnStop()
        {
            StateMachine.InitGame.ParamedEntered -= InitGameOnEntered;
            StateMachine.MakeRequest.ParamedEntered -= MakeRequestOnEntered;
        }

        private AbstractIntervalAction WrapCreateAnimation(AbstractIntervalAction baseAction, List<int> promoIconIndexes)
        {
            return new SeriesAction(BuildCreateStickyWildsAnimation(promoIconIndexes), baseAction ?? new EmptyIntervalAction());
        }

        private void ReplaceWilds(List<List<int>> reels, List<int> promoIconIndexes)
        {
            _allWildsMap.Clear();
            int index = 0;
            foreach (var promoWildIconIndex in promoIconIndexes)
            {
                int promoWildIconId = Params.WildIcons[index++];
                for (var reel = 0; reel < reels.Count; reel++)
                {
                    var icons = reels[reel];
                    for (var line = 0; line < icons.Count; line++)
                    {
                        var icon = icons[line];
                        if (icon != promoWildIconIndex) continue;
                        icons[line] = promoWildIconId;
                        _allWildsMap.Add(new Tuple<int, int>(reel, line));
                    }
                }
            }
        }

        private void MakeRequestOnEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            // The copy must be taken before ReplaceWilds changes current.ViewReels; otherwise the
            // creation animation could not look up which promo id stood in each cell.
            _currentReels = ReelsProbe.CopyReels(current.ViewReels);
            ReplaceWilds(current.ViewReels, PromoInfo.StickyPromoIconIndexes);
        }

        private AbstractIntervalAction BuildCreateStickyWildsAnimation(List<int> promoIconIndexes)
        {
            // Nothing sticks outside regular free spins, or when the previous response exists and
            // carried zero free spins.
            if (IsAnimationEmpty())
                return new EmptyIntervalAction();

            var stickActions = new List<AbstractIntervalAction>();
            var stopActions = new List<AbstractIntervalAction>();

            foreach (var fake in _allWildsMap)
            {
                // Cells stuck earlier in the series are skipped, so only new promo positions
                // animate.
                if (_currentWildsMap.Any(w => w.Item1 == fake.Item1 && w.Item2 == fake.Item2))
                    continue;

                _currentWildsMap.Add(fake);

                var promoWildIconId = _currentReels[fake.Item1][fake.Item2];

                stickActions.Add(GetStickActions(WildAnimator, fake, promoWildIconId));

                stopActions.Add(new FuncIntervalAction(() => WildAnimator.StopAnimation(fake.Item1, fake.Item2, promoWildIconId)));
            }

            // Sound and hold time both come from the first promo id. The stick actions start
            // together, the sequence waits that icon's animation duration, and then all stop
            // actions run together.
            return stickActions.Count != 0
                ? PrepareStickyAnimationActions(promoIconIndexes[0], promoIconIndexes[0], stickActions, stopActions)
                : new EmptyIntervalAction();
        }

        private AbstractIntervalAction PrepareStickyAnimationActions(int promoWildIconId, int soundSourceIconId, List<AbstractIntervalAction> stickActions, List<AbstractIntervalAction> stopActions)
        {
            return new SeriesAction(
                GetPlaySoundOfIconAction(soundSourceIconId),
                new ParallelInterval(stickActions),
                new EmptyIntervalAction().WithDuration(GetStickyAnimationDuration(promoWildIconId)),
                new ParallelInterval(stopActions)
            );
        }

        private AbstractIntervalAction GetPlaySoundOfIconAction(int iconId)
        {
            return new FuncIntervalAction(() =>
            {
                var sound = GameEnvironment.IconModel.GetIconSound(iconId);
                sound?.Play();
            });
        }

        private bool IsAnimationEmpty()
        {
            return  !GameEnvironment.SlotState.IsRegularFreespins ||
                    StateMachine.MakeRequest.PreviousResponse != null && StateMachine.MakeRequest.PreviousResponse.FreeSpins.Count == 0;
        }

        /// <summary>
        /// Subclasses can override how one cell is stuck; the default calls StickOnAnimation when
        /// the action runs, not when it is built.
        /// </summary>
        protected virtual AbstractIntervalAction GetStickActions(StickyIconsAnimator stickyIconsAnimator, Tuple<int, int> position, int promoWildIconId)
        {
            return new FuncIntervalAction(() => stickyIconsAnimator.StickOnAnimation(position.Item1, position.Item2, promoWildIconId));
        }

        private AbstractIntervalAction BuildRemoveStickyWildsAnimation()
        {
            return new FuncIntervalAction(() =>
            {
                _currentWildsMap.Clear();
                WildAnimator.StopAllAnimations();
            });
        }

        protected virtual void InitGameOnEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            RestoreWilds(current);
        }

        protected void RestoreWilds(SpinResponseEx current, int promoWildIconId = -1)
        {
            // A restore happens only inside a free-spin series that has restored indexes;
            // otherwise the current sticky state is left as it is.
            if (current.FreeSpins.Count <= 0 || current.RestoredIconsIndexes == null)
                return;

            _currentWildsMap.Clear();

            var reelsCount = current.ViewReels.Count;
            current.ViewReels.Foreach((reel, line, value) =>
            {
                int index = reelsCount * line + reel;
                if (!current.RestoredIconsIndexes.Any(x => Convert.ToInt32(x) == index))
                    return;

                int iconId = promoWildIconId != -1 ? promoWildIconId : current.ViewReels[reel][line];
                _currentWildsMap.Add(new Tuple<int, int>(reel, line));
                // Start and stop are called back to back, with none of the waiting used in the
                // normal spin flow.
                WildAnimator.StickOnAnimation(reel, line, iconId);
                WildAnimator.StopAnimation(reel, line, iconId);
            });

        }

        private float GetStickyAnimationDuration(int promoWildIconId)
        {
            return WildAnimator.GetAnimationDuration(promoWildIconId);
        }
    }
}
