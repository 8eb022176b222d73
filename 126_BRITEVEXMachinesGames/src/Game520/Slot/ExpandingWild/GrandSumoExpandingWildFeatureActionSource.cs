/*
 * Plays the expanding-wild animation and then rewrites the reel icons under each expanded wild.
 * OnInitialize caches the feature holder node and the reel engine, so it must run before the start
 * set is built. StartSetFunc, the only registered animation set, builds one series: attach the
 * resource instance, run the per-reel expand animations together with the looping sound, swap the
 * reel icons, then hide and dispose the presenter and release the resource. Everything is prepared
 * when the action is built and only runs when the series plays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.Dtos;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse;

using Monosyne.Actions;
using ReelsEngine;


namespace BRITEVEX.Machines.Games.Game520.Slot.ExpandingWild
{
    public class GrandSumoExpandingWildFeatureActionSource : ExpandingWildFeatureActionSource
    {
        private readonly int _reelEngineId;
        private readonly string _resourcePath;
        private ReelEngine _reelEngine;

        private ContainerNode _featureHolder;

        public GrandSumoExpandingWildFeatureActionSource(string resourcePath, int reelEngineId) : base(resourcePath, reelEngineId)
        {
            _resourcePath = resourcePath;
            _reelEngineId = reelEngineId;
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // Looked up once by name in the root scene; every presenter built later draws its
            // animations into this holder.
            _featureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>("holder_feature");
            _reelEngine = featureInitializeContext.ReelEngines[_reelEngineId];
        }

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                { "Start Set", StartSetFunc }
            };
        }

        protected override AbstractIntervalAction StartSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            var resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath(_resourcePath);

            // The sound is the first SoundNode found under the sound_expandingWild control node of
            // the loaded resource.
            var sound = ((AbstractNode)resourceReference.Instance.BfSearch<ControlNode>("sound_expandingWild")).FindByType<SoundNode>().First();
            var expandingWildModelDto = (ExpandingWildModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var byIconLocationPositionProvider = new ByIconLocationPositionProvider(featureContext.PositionOnReelsDto);
            var referenceResourceProvider = new ReferenceResourceProvider(resourceReference.Instance, null);
            var gameFieldPresenter = new GameFieldPresenter(byIconLocationPositionProvider, _featureHolder, referenceResourceProvider);
            // Init runs while the action is being built, before any of the presenter actions below
            // are created.
            gameFieldPresenter.Init();

            // Icon replacement waits for the animations to finish, and the resource is released
            // last because the presenter draws from its instance until HideAll and Dispose have
            // run.
            return new SeriesAction(
                new AddChildToHolderAction(_featureHolder, resourceReference.Instance),
                new ParallelInterval(
                    PlayExpandingAnimation(expandingWildModelDto, gameFieldPresenter),
                    new PlaySoundOnceAction(() => { return sound; }, loop: true)
                    ),
                ReplaceExpandingIcons(expandingWildModelDto),
                gameFieldPresenter.HideAll(),
                gameFieldPresenter.Dispose(),
                new DisposeResourceAction(resourceReference)
            );
        }

        private AbstractIntervalAction ReplaceExpandingIcons(ExpandingWildModelDto dto)
        {
            var parallelActionBuilder = ParallelActionBuilder.CreateActionBuilder();

            foreach (var expandingWildDto in dto.ExpandingWildDtos)
            {
                var orderedReplaceIcons = expandingWildDto.ReplacedIconFromTo.Values
                    .OrderBy(m => m.LineIndex).ToList();

                var firstReplacedIcon = orderedReplaceIcons.First();
                parallelActionBuilder.Add(new ChangeReelIconDrawIdAction(_reelEngine,
                    firstReplacedIcon.IconId, firstReplacedIcon.ReelIndex, firstReplacedIcon.LineIndex, true));

                foreach (var replacedIcon in orderedReplaceIcons.Skip(1).ToArray())
                {
                    parallelActionBuilder.Add(new ChangeReelIconDrawIdAction(_reelEngine,
                        -1, replacedIcon.ReelIndex, replacedIcon.LineIndex, true));
                }
            }

            return parallelActionBuilder.Build();
        }

        private static AbstractIntervalAction PlayExpandingAnimation(ExpandingWildModelDto dto, GameFieldPresenter gameFieldPresenter)
        {
            var parallelActionBuilder = ParallelActionBuilder.CreateActionBuilder();
            var orderedWilds = dto.ExpandingWildDtos.OrderBy(o => o.ExpandingIcon.ReelIndex).ThenBy(o => o.ExpandingIcon.LineIndex).Select(o => o.ExpandingIcon).ToList();

            var processedReels = new List<int>();
            foreach (var orderedWild in orderedWilds)
            {
                if (!processedReels.Contains(orderedWild.ReelIndex))
                {
                    processedReels.Add(orderedWild.ReelIndex);
                    var iconAssetId = $"line_{orderedWild.LineIndex}";
                    parallelActionBuilder.Add(gameFieldPresenter.Show(iconAssetId, orderedWild));
                    parallelActionBuilder.Add(gameFieldPresenter.PlayAndWaitAll(iconAssetId, "play"));
                }
            }

            return parallelActionBuilder.Build();
        }
    }
}
