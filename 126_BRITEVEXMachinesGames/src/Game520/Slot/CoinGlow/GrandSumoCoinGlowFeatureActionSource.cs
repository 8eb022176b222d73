/*
 * Builds the coin glow animations one reel at a time. One start set for each reel index 0 to 4
 * shows a glow over every glowing icon on that reel, and an end set tears the visuals down. The
 * reel-0 set loads the glow resource and creates the GameFieldPresenter, and the later reel sets
 * and the end set reuse both. State is therefore carried in fields between the sets of one spin.
 * Icon data comes from the GrandSumoCoinGlowModelDto that the data builder produces.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGlow
{
    public class GrandSumoCoinGlowFeatureActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Name of the scene node that receives the glow visuals; it is looked up once in
        /// OnInitialize.
        /// </summary>
        private const string FeatureHolderName = "coin_glow_holder";
        
        private readonly ISlotComponents520Configuration _configuration;

        private ReelEngine _reelEngine;
        private ContainerNode _featureHolder;
        /// <summary>
        /// Created anew by each reel-0 start set and null until the first one runs, which the end
        /// set checks.
        /// </summary>
        private GameFieldPresenter _gameFieldPresenter;

        /// <summary>
        /// Loaded by the reel-0 start set and released by the end set.
        /// </summary>
        private ResourceReference _coinGlowResource;

        public GrandSumoCoinGlowFeatureActionSource(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }
        
        /// <summary>
        /// Keys come from formatting the configured StartSetId pattern with reel indexes 0 to 4, so
        /// the pattern needs a format placeholder. If two keys came out equal, the collection
        /// initializer's Add would throw.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {string.Format(_configuration.StartSetId, 0), StartSetFunc0},
                {string.Format(_configuration.StartSetId, 1), StartSetFunc1},
                {string.Format(_configuration.StartSetId, 2), StartSetFunc2},
                {string.Format(_configuration.StartSetId, 3), StartSetFunc3},
                {string.Format(_configuration.StartSetId, 4), StartSetFunc4},
                {"End Set", EndSetFunc}
            };
        }
        
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _featureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>(FeatureHolderName);
        }

        /// <summary>
        /// Hides and disposes the presenter, then disposes the glow resource, all in series. Either
        /// step is skipped when no reel-0 start set has created it.
        /// </summary>
        protected virtual AbstractIntervalAction EndSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            if (_gameFieldPresenter != null)
            {
                actionBuilder.Add(_gameFieldPresenter.HideAll());
                actionBuilder.Add(_gameFieldPresenter.Dispose());
            }

            if (_coinGlowResource != null)
            {
                actionBuilder.Add(new DisposeResourceAction(_coinGlowResource));
            }

            return actionBuilder.Build();
        }
        
        protected virtual AbstractIntervalAction StartSetFunc0(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            return StartSetFunc(featureBuilderViewInfo, featureContext, 0);
        }
        
        protected virtual AbstractIntervalAction StartSetFunc1(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            return StartSetFunc(featureBuilderViewInfo, featureContext, 1);
        }
        
        protected virtual AbstractIntervalAction StartSetFunc2(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            return StartSetFunc(featureBuilderViewInfo, featureContext, 2);
        }
        
        protected virtual AbstractIntervalAction StartSetFunc3(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            return StartSetFunc(featureBuilderViewInfo, featureContext, 3);
        }
        
        protected virtual AbstractIntervalAction StartSetFunc4(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            return StartSetFunc(featureBuilderViewInfo, featureContext, 4);
        }

        /// <summary>
        /// The view DTO must be a GrandSumoCoinGlowModelDto or null, because the cast throws on any
        /// other type. A null DTO returns an empty parallel action before any presenter is created.
        /// </summary>
        protected virtual AbstractIntervalAction StartSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext, int reelIndex)
        {
            var builder = ParallelActionBuilder.CreateActionBuilder();
            var featureViewDto = (GrandSumoCoinGlowModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            if (featureViewDto == null)
            {
                return builder.Build();
            }

            // Only the reel-0 set creates the presenter and loads the resource, and the sets for
            // reels 1 to 4 reuse them. Those sets therefore depend on reel 0 having run first in
            // the same spin.
            if (reelIndex == 0)
            {
                _coinGlowResource = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.CoinGlowResourcePath);
                // Positions come from the context's icon locations, visuals are placed under the
                // holder node, and instances come from the loaded resource. Init is called before
                // any Show is queued.
                _gameFieldPresenter = new GameFieldPresenter(new ByIconLocationPositionProvider(featureContext.PositionOnReelsDto), _featureHolder, new ReferenceResourceProvider(_coinGlowResource.Instance));
                _gameFieldPresenter.Init();
            }
            
            string coinGlowAnimationKey = _configuration.CoinGlowAnimationKey;

            // Each icon on this reel adds a Show and a PlayAll of the "show" animation to the
            // parallel builder, so all glows on the reel start together. A reel with no matching
            // icons yields an empty action.
            foreach (var icon in featureViewDto.Icon)
            {
                if (reelIndex == icon.ReelIndex)
                {
                    builder.Add(_gameFieldPresenter.Show(coinGlowAnimationKey, icon));
                    builder.Add(_gameFieldPresenter.PlayAll(coinGlowAnimationKey, "show"));
                }
            }

            return builder.Build();
        }
    }
}
