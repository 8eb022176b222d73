/*
 * Runs the sticky wild visuals for the sticky scatter promo, doing nothing when the promo is off.
 * At initialization it creates the wild animator and puts a promo-wild comparer in front of the
 * icon draw order comparer. At start it hooks game init and make-request entry. It prepends a
 * stick animation to the free-spin-to-request transition and a removal step to the
 * end-of-free-spins transition. On each request it records where promo wilds sit and swaps them
 * for the first regular wild in a copy of the reels. The two wild maps stop any position from
 * being animated twice within a free spin round.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.StickyIcons;
using BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds;
using BRITEVEX.Machines.UI;

namespace BRITEVEX.Machines.Slots.Components.Promotions.StickyScatter
{
    internal class StickyScatterPromotionComponent : SlotComponentBase
    {
        private readonly StickyScatterPromoRepository _promoInfo;
        private StickyScatterPromoActionSource _stickyScatterPromoActionSource;
        private StickyIconsAnimator WildAnimator { get; set; }
        /// <summary>
        /// Positions already stuck during the current free spin round; cleared when free spins end.
        /// </summary>
        private readonly List<Tuple<int, int>> _currentWildsMap = new List<Tuple<int, int>>();
        /// <summary>
        /// Promo wild positions from the latest request, rebuilt on every make-request entry.
        /// </summary>
        private readonly List<Tuple<int, int>> _allWildsMap = new List<Tuple<int, int>>();
        private float _beforeIconChangeDelay;

        public StickyScatterPromotionComponent(PromotionsRepositoryComponent repositoryComponent)
        {
            _promoInfo = repositoryComponent.GetRepository<StickyScatterPromoRepository>();
        }

        protected override void OnInitialize()
        {
            if (!_promoInfo.PromoEnabled)
            {
                return;
            }

            PrepareAnimatorAndComparer(_promoInfo.PromotionStickedWildIconId);
            _stickyScatterPromoActionSource = new StickyScatterPromoActionSource(GameEnvironment.ReelEngine,
                GameEnvironment.SlotEventDispatcher);
        }

        protected override void OnStart()
        {
            if (!_promoInfo.PromoEnabled)
            {
                return;
            }

            InitializeAnimations();
            MakeBasicSubscriptions();

            // The existing transition action is captured before being replaced so that the wrapper
            // can still run it after the stick animation.
            var baseStopToBeginFreeSpinAnim = StateMachine.FreeSpinToMakeRequest.Action;
            StateMachine.FreeSpinToMakeRequest.SetLazyAnimation(() => WrapCreateAnimation(baseStopToBeginFreeSpinAnim,
                _promoInfo.PromotionStickedWildIconId));

            // The icon changes halfway through the transform icon's (id + 1) animation.
            _beforeIconChangeDelay = WildAnimator.GetAnimationDuration(_promoInfo.PromotionStickedWildIconId + StickyScatterConstants.TransformIconIdShift) / 2f;
        }

        private void MakeRequestOnEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            // The copy is taken before the view reels are altered, so it keeps the original promo
            // wild ids. Only the copy is later used to find wild positions.
            var copyReels = ReelsProbe.CopyReels(current.ViewReels);
            if (current.RestoredIconsIndexes != null)
            {
                // With restored icons, the promo wild id in the live view reels becomes id + 2.
                // The copy then gets the promo wild id written at every restored position.
                ReelsProbe.ReplaceIconWithOtherIcon(current.ViewReels, _promoInfo.PromotionStickedWildIconId,
                    _promoInfo.PromotionStickedWildIconId + 2);
                ApplyRestoredStickiesOnNewReels(current.RestoredIconsIndexes, copyReels);
            }
            else if (previous?.RestoredIconsIndexes != null)
            {
                // Restored stickies ended with the previous response, so their animations are
                // removed.
                WildAnimator.RemoveAnimations();
            }


            // Runs on the copy, so _allWildsMap records both original and restored promo wilds
            // without touching the live view reels.
            ReplaceWilds(copyReels, _promoInfo.PromotionStickedWildIconId);
        }

        private void ApplyRestoredStickiesOnNewReels(object[] restoredIcons, IReadOnlyList<List<int>> reels)
        {
            foreach (var index in restoredIcons)
            {
                // Restored indexes arrive as objects and are converted to int before being mapped
                // to reel and line.
                var position = ReelsProbe.GetReelLine(Convert.ToInt32(index), GameEnvironment.ReelConfig);
                reels[position.X][position.Y] = _promoInfo.PromotionStickedWildIconId;
            }
        }

        private void InitGameOnEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            RestoreWilds(current, _promoInfo.PromotionStickedWildIconId);
        }

        private AbstractIntervalAction GetStickActions(StickyIconsAnimator stickyIconsAnimator,
            Tuple<int, int> position, int promoWildIconId)
        {
            return _stickyScatterPromoActionSource.GetAnimationActions(stickyIconsAnimator, position,
                promoWildIconId, _promoInfo.PromotionSpecialScatterIconId, _beforeIconChangeDelay);
        }

        /// <summary>
        /// Plays the sound of icon soundSourceIconId + 1 first, then runs all stick actions in
        /// parallel, then all stop actions in parallel. The whole series is wrapped with the action
        /// source's events.
        /// </summary>
        private AbstractIntervalAction PrepareStickyAnimationActions(int soundSourceIconId,
            List<AbstractIntervalAction> stickActions,
            List<AbstractIntervalAction> stopActions)
        {
            return
                _stickyScatterPromoActionSource.WrapStickyActionsWithEvents(
                    new SeriesAction(GetPlaySoundOfIconAction(soundSourceIconId + 1),
                        new ParallelInterval(stickActions), new EmptyIntervalAction(0f)
                            .WithDuration(0), new ParallelInterval(stopActions)));
        }

        private void PrepareAnimatorAndComparer(int promoWildIconId)
        {
            WildAnimator = new StickyIconsAnimator(GameEnvironment.ReelEngine);
            var iconsObject = (IconsSceneObject) GameEnvironment.IconRenderObject;
            // The promo wild comparer is combined with the existing comparer rather than replacing
            // it. The cast throws if the icon render object is not an IconsSceneObject.
            iconsObject.IconDrawOrderComparer = new CompositeComparer<ReelsEngine.IconsInfo>(
                new StickyWildsPromotionComparer(promoWildIconId), iconsObject.IconDrawOrderComparer);
        }

        private void InitializeAnimations()
        {
            var baseStopToEndFreeSpinAnim = StateMachine.StopToEndFreeSpin.Action;
            // Sticky wilds are removed before the original end-of-free-spins action; a null
            // original is replaced by an empty action.
            StateMachine.StopToEndFreeSpin.SetLazyAnimation(r =>
            {
                return
                    new SeriesAction(BuildRemoveStickyWildsAnimation(),
                        baseStopToEndFreeSpinAnim ?? new EmptyIntervalAction(0f));
            });
        }

        private void MakeBasicSubscriptions()
        {
            StateMachine.InitGame.ParamedEntered += InitGameOnEntered;
            StateMachine.MakeRequest.ParamedEntered += MakeRequestOnEntered;
        }

        private AbstractIntervalAction BuildRemoveStickyWildsAnimation()
        {
            // Runs when the action plays, not when it is built. Clearing _currentWildsMap lets the
            // next free spin round animate every wild again.
            return new FuncIntervalAction(() =>
            {
                _currentWildsMap.Clear();
                WildAnimator.StopAllAnimations();
            });
        }

        private AbstractIntervalAction WrapCreateAnimation(AbstractIntervalAction baseAction, int promoWildIconId)
        {
            return new SeriesAction(BuildCreateStickyWildsAnimation(promoWildIconId),
                baseAction ?? new EmptyIntervalAction(0f));
        }

        private AbstractIntervalAction BuildCreateStickyWildsAnimation(int promoWildIconId)
        {
            // Wilds are stuck only during regular free spins; otherwise nothing is added to the
            // transition.
            if (!GameEnvironment.SlotState.IsRegularFreespins)
                return new EmptyIntervalAction();

            var actions = new List<AbstractIntervalAction>();
            var stopActions = new List<AbstractIntervalAction>();
            foreach (var item in _allWildsMap)
            {
                // Positions already stuck this round are skipped, so each wild animates once per
                // round.
                if (_currentWildsMap.Any(w => w.Item1 == item.Item1 && w.Item2 == item.Item2)) continue;
                _currentWildsMap.Add(item);

                actions.Add(GetStickActions(WildAnimator, item, promoWildIconId));
                stopActions.Add(
                    new FuncIntervalAction(() => WildAnimator.StopAnimation(item.Item1, item.Item2, promoWildIconId)));
            }

            return actions.Count == 0
                ? new EmptyIntervalAction()
                : PrepareStickyAnimationActions(promoWildIconId, actions, stopActions);
        }

        public void ReplaceWilds(List<List<int>> reels, int promoWildIconId)
        {
            _allWildsMap.Clear();
            var newWildIconId = Params.WildIcons[0];
            for (var r = 0; r < reels.Count; r++)
            {
                var reel = reels[r];
                for (var l = 0; l < reel.Count; l++)
                {
                    if (reel[l] != promoWildIconId) continue;

                    reel[l] = newWildIconId;
                    _allWildsMap.Add(new Tuple<int, int>(r, l));
                }
            }
        }

        private void RestoreWilds(SpinResponseEx current, int promoWildIconId)
        {
            // Restores nothing unless free spins are running and the response lists restored
            // indexes, and _currentWildsMap is then left as it was.
            if (current.FreeSpins.Count <= 0 || current.RestoredIconsIndexes == null)
                return;

            _currentWildsMap.Clear();
            var reelsCount = current.ViewReels.Count;
            current.ViewReels.Foreach((reel, line, value) =>
            {
                var index = reelsCount * line + reel;

                if (!current.RestoredIconsIndexes.Any(x => Convert.ToInt32(x) == index))
                    return;

                // Recording the position makes BuildCreateStickyWildsAnimation skip it, so a
                // restored wild is not stuck a second time.
                _currentWildsMap.Add(new Tuple<int, int>(reel, line));
                WildAnimator.StickOnAnimation(reel, line, promoWildIconId, null, true);
                WildAnimator.StopAnimation(reel, line, promoWildIconId);
            });
        }

        private AbstractIntervalAction GetPlaySoundOfIconAction(int iconId)
        {
            return new FuncIntervalAction(() =>
            {
                // The sound is looked up when the action runs, and an icon without a sound is
                // skipped.
                var sound = GameEnvironment.IconModel.GetIconSound(iconId);
                sound?.Play();
            });
        }
    }
}
