/*
 * Supplies the sticky-wild animations for the Ducky Strike sticky icon feature as named action
 * factories. The feature framework looks each factory up by name. "Prepare animation" builds the
 * GameFieldPresenter that draws icon overlays into the "stickyIcon_holder" node, and every other
 * factory except the reel replacement uses that presenter, so it must run first. The per-reel
 * factories animate newly stuck icons on one reel. "Glow Set" animates the previous round's icons
 * with the collapse sound. "Recovery Set" and "Stop Set" change the draw ids of reel icons and
 * redraw static overlays. "Hide Set" clears all overlays. The reel engine and both sounds are
 * found once in OnInitialize.
 */
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Common.DuckyStrikeFeatures.DuckyStrikeStickyIconsFeature
{
    public class DuckyStrikeStickyIconActionSource : FeatureActionSourceBase
    {
        private global::ReelsEngine.ReelEngine _reelEngine;
        private GameFieldPresenter.GameFieldPresenter _gameFieldPresenter;
        private ContainerNode _featureHolder;
        private SoundPlayerNode _soundSticky;
        private SoundPlayerNode _soundCollapse;

        /// <summary>
        /// Maps the keys the feature framework asks for to factories. Dictionary.Add throws on a
        /// duplicate key, so every name here must be unique.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            FillAnimationSets()
        {
            var builders = new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>();

            for (var i = 0; i < DuckyStrikeConstants.ReelsAmount; i++)
            {
                // This per-iteration copy is required because a C# for-loop variable is shared by
                // all iterations. If i were captured directly, every lambda would see
                // DuckyStrikeConstants.ReelsAmount.
                var reelIndex = i;
                builders.Add($"Sticky Icon On Reel Stopped Each Reel {reelIndex}",
                    (info, context) => StickSetIdPatternFunc(info, context, reelIndex));
            }

            builders.Add("Prepare animation", PrepareSetFunc);
            builders.Add("Recovery Set", RecoverySetFunc);
            builders.Add("Hide Set", HideSetFunc);
            builders.Add("Glow Set", GlowSetFunc);
            builders.Add("Stop Set", ResetSetFunc);
            return builders;
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // Breadth-first search of the root scene by node name; the same is done for both
            // sounds below.
            _featureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>("stickyIcon_holder");

            _soundSticky = featureInitializeContext.RootScene.BfSearch<SoundPlayerNode>("wild_sticky");
            _soundCollapse = featureInitializeContext.RootScene.BfSearch<SoundPlayerNode>("wild_collapse");

            // Only the first reel engine is used, for every icon replacement.
            _reelEngine = featureInitializeContext.ReelEngines.First();
        }

        /// <summary>
        /// The presenter built here positions overlays from the context's PositionOnReelsDto and
        /// creates them from the stickyIcon scene resource. It replaces any earlier presenter. The
        /// returned action has zero duration, so all the work happens at build time.
        /// </summary>
        private AbstractIntervalAction PrepareSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var resourceReference = featureBuilderViewInfo
                .GetResourceReferenceByPath("slot/popups/stickyIcon/scene.object");

            _gameFieldPresenter = new GameFieldPresenter.GameFieldPresenter(
                new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto),
                _featureHolder,
                new ReferenceResourceProvider(resourceReference.Instance));
            _gameFieldPresenter.Init();

            return new EmptyIntervalAction(0f);
        }

        /// <summary>
        /// Example: for reelIndex 2, only new sticky icons whose ReelIndex is 2 are shown, first
        /// with overlay "wild_reel_2", then with "static_icon", and the sticky sound plays. A reel
        /// with no new icons yields an empty action and no sound.
        /// </summary>
        private AbstractIntervalAction StickSetIdPatternFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext, int reelIndex)
        {
            var dto = (DuckyStrikeStickyIconDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var staticStickyIconId = $"wild_reel_{reelIndex}";

            return GetStickyIconAnimationAction(
                dto.NewStickyIcons.Where(icon => icon.ReelIndex == reelIndex).ToList(),
                staticStickyIconId,
                "static_icon",
                _soundSticky);
        }

        /// <summary>
        /// Uses the previous round's sticky icons, which the data builder empties after a bet
        /// increase, so in that case this yields an empty action.
        /// </summary>
        private AbstractIntervalAction GlowSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var dto = (DuckyStrikeStickyIconDto)featureBuilderViewInfo.CurrentFeatureViewDto;

            return GetStickyIconAnimationAction(
                dto.PreviousStickyIcons,
                "anim_icon_back",
                "static_icon_back",
                _soundCollapse);
        }

        /// <summary>
        /// Two things run in parallel: the reel cells under every current sticky icon switch to
        /// StickyWildId, and the "static_icon" overlays are redrawn.
        /// </summary>
        private AbstractIntervalAction RecoverySetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var dto = (DuckyStrikeStickyIconDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();
            actionBuilder.Add(ReplaceStickyIcons(dto.StickyIcons,
                DuckyStrikeConstants.StickyWildId));

            actionBuilder.Add(GetStaticIconsAction(dto, "static_icon"));
            return actionBuilder.Build();
        }

        /// <summary>
        /// Mirrors RecoverySetFunc, but sets draw id 2 and uses the "static_icon_back" overlays.
        /// </summary>
        private AbstractIntervalAction ResetSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var dto = (DuckyStrikeStickyIconDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();
            actionBuilder.Add(ReplaceStickyIcons(dto.StickyIcons, 2));
            actionBuilder.Add(GetStaticIconsAction(dto, "static_icon_back"));
            return actionBuilder.Build();
        }

        /// <summary>
        /// One ChangeReelIconDrawIdAction per position, all in parallel. An empty list builds a
        /// parallel action with no children, and a null list throws at the foreach.
        /// </summary>
        private AbstractIntervalAction ReplaceStickyIcons(List<ReelLinePositionIconInfo> stickyIconsInfo,
            int targetReplaceIconId)
        {
            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();

            foreach (var stickyIcon in stickyIconsInfo)
            {
                actionBuilder.Add(new ChangeReelIconDrawIdAction(_reelEngine, targetReplaceIconId, stickyIcon.Position));
            }
                

            return actionBuilder.Build();
        }

        /// <summary>
        /// Depends on PrepareSetFunc having created the presenter; before that the field is null.
        /// </summary>
        private AbstractIntervalAction HideSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var action = _gameFieldPresenter.HideAll();
            return action;
        }

        /// <summary>
        /// Hiding all overlays and showing one overlay per sticky icon are added to the same
        /// parallel action. When there are no sticky icons, nothing is hidden, so existing overlays
        /// stay on screen.
        /// </summary>
        private AbstractIntervalAction GetStaticIconsAction(DuckyStrikeStickyIconDto dto, string staticIconId)
        {
            if (dto.StickyIcons.IsNullOrEmpty())
                return new EmptyIntervalAction(0f);

            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();
            actionBuilder.Add(_gameFieldPresenter.HideAll());

            foreach (var stickyIcon in dto.StickyIcons)
            {
                actionBuilder.Add(_gameFieldPresenter.ShowReset(staticIconId, stickyIcon));
            }

            return actionBuilder.Build();
        }

        /// <summary>
        /// The steps run in series. First, every icon's animated overlay is shown in parallel.
        /// Next, "default" is played on all of them, then "show" is played with PlayAndWaitAll.
        /// Finally, each animated overlay is hidden and a static overlay is shown in its place. The
        /// sound is started once, alongside the whole series.
        /// </summary>
        private AbstractIntervalAction GetStickyIconAnimationAction(ICollection<ReelLinePositionIconInfo> stickyIcons,
            string animatedStickyIconId, string staticStickyIconId, SoundPlayerNode sound)
        {
            // For a null or empty collection, returning here also skips the sound.
            if (stickyIcons.IsNullOrEmpty())
                return new EmptyIntervalAction(0f);

            var seriesBuilder = SeriesActionBuilder.CreateActionBuilder();

            var initActionBuilder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var stickyIcon in stickyIcons)
            {
                // Show animated icon
                initActionBuilder.Add(_gameFieldPresenter.ShowReset(animatedStickyIconId, stickyIcon));
            }

            seriesBuilder.Add(initActionBuilder.Build());

            seriesBuilder.Add(_gameFieldPresenter.PlayAll(animatedStickyIconId, "default"));
            seriesBuilder.Add(_gameFieldPresenter.PlayAndWaitAll(animatedStickyIconId, "show"));

            var endActionBuilder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var stickyIcon in stickyIcons)
            {
                // Hide animated sticky icon
                endActionBuilder.Add(_gameFieldPresenter.Hide(stickyIcon));

                // Show static sticky icon
                endActionBuilder.Add(_gameFieldPresenter.ShowReset(staticStickyIconId, stickyIcon));
            }

            seriesBuilder.Add(endActionBuilder.Build());

            return new ParallelInterval(
                new PlaySoundOnceAction(() => sound, true, true),
                seriesBuilder.Build());
        }
    }

}
