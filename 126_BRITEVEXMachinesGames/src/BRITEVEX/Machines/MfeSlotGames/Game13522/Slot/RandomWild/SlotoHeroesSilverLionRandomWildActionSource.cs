/*
 * Builds the animation steps of the random wild feature for one game field, returned under four
 * set names. OnInitialize finds the field's holder node and the wild sound once. The anim set
 * creates a presenter over the wild asset, shows an overlay at every placement, plays the sound
 * and plays "anim" on each unique asset. The replace set redraws reel icons to ToIcon, the hide
 * set plays "play", and the end set hides and disposes everything. The anim set must run first in
 * each round, because the other sets use the presenter and resource it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.MfeSlotGames.Game13522.Slot.RandomWild.Dto;

namespace BRITEVEX.Machines.MfeSlotGames.Game13522.Slot.RandomWild
{
    public class SlotoHeroesSilverLionRandomWildActionSource : FeatureActionSourceBase
    {
        private readonly int _gameFieldIndex;
        private readonly string _randomWildResourcePath;
        private readonly string _randomWildHolderPattern;
        private readonly string _randomWildSoundId;
        
        private ReelEngine _reelEngine;
        private ContainerNode _holder;
        
        /// <summary>
        /// _gameFieldPresenter and _wildIconsResource are recreated by each anim set and released
        /// by the end set; between those two steps all sets share them.
        /// </summary>
        private GameFieldPresenter _gameFieldPresenter;
        private ResourceReference _wildIconsResource;

        private SoundPlayerNode _randomWildSound;

        public SlotoHeroesSilverLionRandomWildActionSource(int gameFieldIndex, string randomWildResourcePath, string randomWildHolderPattern, string randomWildSoundId)
        {
            _gameFieldIndex = gameFieldIndex;
            _randomWildResourcePath = randomWildResourcePath;
            _randomWildHolderPattern = randomWildHolderPattern;
            _randomWildSoundId = randomWildSoundId;
        }

        /// <summary>
        /// Sets are looked up by these keys, so the keys must match the configured set names
        /// exactly.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {"Anim Set", AnimFunc},
                {"Replace Set", ReplaceFunc},
                {"Hide Set", HideFunc},
                {"End Set", EndFunc},
            };
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // The cast throws InvalidCastException if a different IFeatureInitializeContext
            // implementation is passed in.
            var initializeContext = (FeatureInitializeContext) featureInitializeContext;
            _reelEngine = initializeContext.ReelEngine;
            // With a pattern such as "feature_holder_{0}" and game field 2, this looks up the
            // container "feature_holder_2", under which the overlays are placed.
            _holder = featureInitializeContext.RootScene.BfSearch<ContainerNode>(string.Format(_randomWildHolderPattern, _gameFieldIndex));
            // First() throws if the sound control holds no SoundPlayerNode, so a missing sound
            // fails at initialization rather than during play.
            _randomWildSound = featureInitializeContext.RootScene.BfSearch<ControlNode>(_randomWildSoundId).FindByType<SoundPlayerNode>().First();
        }
        
        private AbstractIntervalAction AnimFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            var dto = (SlotoHeroesSilverLionRandomWildDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            // Creates a fresh presenter and resource reference, replacing any left from an earlier
            // round. HideFunc and EndFunc depend on them.
            InitGameFieldPresenter(featureBuilderViewInfo, featureContext);

            // All children of the parallel builder start together, so the overlays appear, the
            // sound starts and the anim clips play at the same time.
            var builder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var iconInfoDto in dto.IconInfoDtos)
            {
                builder.Add(_gameFieldPresenter.Show(iconInfoDto.AssetKey,
                    new IconLocation(iconInfoDto.GameFieldIndex, iconInfoDto.ReelIndex, iconInfoDto.LineIndex)));
            }
            
            builder.Add(new PlaySoundOnceAction(() => _randomWildSound));

            // Looping over unique keys rather than over placements plays each line's asset once,
            // even when several wilds share that line.
            foreach (var assetKey in dto.UniqueAssetKeys)
            {
                builder.Add(_gameFieldPresenter.PlayAndWaitAll(assetKey, "anim"));
            }

            return builder.Build();
        }

        private AbstractIntervalAction ReplaceFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            var actionDto = (SlotoHeroesSilverLionRandomWildDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var builder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var iconInfoDto in actionDto.IconInfoDtos)
            {
                // Only reel and line are passed, because _reelEngine already belongs to this game
                // field.
                builder.Add(new ChangeReelIconDrawIdAction(_reelEngine, iconInfoDto.ToIcon, iconInfoDto.ReelIndex,
                    iconInfoDto.LineIndex));
            }

            return builder.Build();
        }

        private AbstractIntervalAction HideFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            var actionDto = (SlotoHeroesSilverLionRandomWildDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var builder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var assetKey in actionDto.UniqueAssetKeys)
            {
                // Plays the "play" clip on each unique asset and waits for it. The overlays are
                // hidden only in EndFunc.
                builder.Add(_gameFieldPresenter.PlayAndWaitAll(assetKey, "play"));
            }
            
            return builder.Build();
        }

        private void InitGameFieldPresenter(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            _wildIconsResource = featureBuilderViewInfo.GetResourceReferenceByPath(_randomWildResourcePath);
            // Positions come from the context's reel position data, and overlays are parented
            // under the holder found at initialization. Assets are taken from the loaded resource
            // instance.
            _gameFieldPresenter = new GameFieldPresenter(new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto), _holder, new ReferenceResourceProvider(_wildIconsResource.Instance));
            _gameFieldPresenter.Init();
        }
        
        private AbstractIntervalAction EndFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            // The order matters: overlays are hidden first, then the presenter is disposed, and
            // only then is the resource they were built from released.
            return new SeriesAction(
                _gameFieldPresenter.HideAll(),
                _gameFieldPresenter.Dispose(),
                new DisposeResourceAction(_wildIconsResource)
                );
        }
    }
}
