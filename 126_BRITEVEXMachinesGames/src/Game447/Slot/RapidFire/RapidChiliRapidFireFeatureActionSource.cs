/*
 * Builds the rapid-fire icon animations as timed action sequences. OnInitialize caches the reel
 * engines, the base-game and free-spin holder containers, the event dispatcher and the feature
 * sound. "Anim Set" and "Play Set" each create a GameFieldPresenter over the feature's resource,
 * placed in the holder for the spin type, and store it in a shared field. "DisposeActions" then
 * hides and disposes whichever presenter was stored last and releases the resource. Icon overlays
 * are named by a running 1-based counter that both sets advance in the same order, so the same
 * icon gets the same suffix in each.
 */
using System;
using System.Collections.Generic;
using Core.Controllers.Infra.Events;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldIconsComponents;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Vibration;
using BRITEVEX.SlotEventDispatcher;


namespace BRITEVEX.Machines.Games.Game447.Slot.RapidFire
{
    public class RapidChiliRapidFireFeatureActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Holds one engine per game field, indexed by ReelLinePositionIconInfo.GameFieldIndex.
        /// </summary>
        private IReadOnlyList<ReelEngine> _reelEngines;
        private ContainerNode _featureHolderBaseGame;
        private ContainerNode _featureHolderFreeSpins;
        private SoundPlayerNode _iconSound;
        /// <summary>
        /// Overwritten by each Anim Set or Play Set build, and read by DisposeActionsSetFunc.
        /// </summary>
        private GameFieldPresenter         _gameFieldPresenter;
        private ISlotEventDispatcher       _eventDispatcher;
        


        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {"Anim Set", AnimSetFunc},{"Play Set", PlaySetFunc},{"DisposeActions", DisposeActionsSetFunc},
            };
        }


        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // The cast goes through object, so a context that is not a
            // MultiEngineFeatureInitializeContext throws InvalidCastException here.
            _reelEngines = ((MultiEngineFeatureInitializeContext)(object)featureInitializeContext).ReelEngines;
            _featureHolderBaseGame = featureInitializeContext.RootScene.BfSearch<ContainerNode>(RapidChiliConstants.RapidFireFeatureHolderBaseGameId);
            _featureHolderFreeSpins = featureInitializeContext.RootScene.BfSearch<ContainerNode>(RapidChiliConstants.RapidFireFeatureHolderFreeSpId);
            _eventDispatcher = featureInitializeContext.EventDispatcher;
            // Takes the first SoundPlayerNode child of the sound control node. PlaySoundOnceAction
            // receives it through a lambda.
            _iconSound = featureInitializeContext.SoundScene.FindById<ControlNode>(RapidChiliConstants.RapidFireSoundId).GetFirstChild<SoundPlayerNode>();
        }


        /// <summary>
        /// Reveals icons one reel group at a time. Groups run in series, and the icons inside a
        /// group run in parallel with one play of the feature sound. Each icon shows its overlay,
        /// plays "show" to the end, swaps the reel icon's draw id and hides the overlay. For groups
        /// of sizes 2 and 1, the suffixes are formatted with 1, 2 and 3, and the draw ids are
        /// First, First+1 and First+2, where First is
        /// RapidChiliConstants.FirstNumberRapidFireIconId.
        /// </summary>
        private AbstractIntervalAction AnimSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            _gameFieldPresenter = InitGameFieldPresenter(featureBuilderViewInfo, actionFeatureContext);

            var featureDto = (RapidChiliRapidFireFeatureDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            int currentIconAnimCounter = 0;
            int currentIconId = RapidChiliConstants.FirstNumberRapidFireIconId;
            for (int i = 0; i < featureDto.Icons.Count; i++)
            {
                IActionBuilder parallelActionBuilder = ParallelActionBuilder.CreateActionBuilder();
                parallelActionBuilder.Add(new PlaySoundOnceAction(() => _iconSound));
                for (int j = 0; j < featureDto.Icons[i].Count; j++)
                {
                    currentIconAnimCounter++;

                    var icon = featureDto.Icons[i][j];
                    string currentIconAnimSuffix = string.Format(RapidChiliConstants.RapidIconPattern, currentIconAnimCounter);

                    IActionBuilder iconAnimSetBuilder = SeriesActionBuilder.CreateActionBuilder();
                    iconAnimSetBuilder.Add(_gameFieldPresenter.Show(currentIconAnimSuffix, icon));
                    iconAnimSetBuilder.Add(_gameFieldPresenter.PlayAndWaitAll(currentIconAnimSuffix, "show"));
                    // The draw id changes only after the show animation has finished. Icon ids
                    // keep counting across groups rather than restarting for each group.
                    iconAnimSetBuilder.Add(new ChangeReelIconDrawIdAction(_reelEngines[icon.GameFieldIndex], currentIconId, icon.ReelIndex, icon.LineIndex));
                    iconAnimSetBuilder.Add(_gameFieldPresenter.Hide(icon));

                    parallelActionBuilder.Add(iconAnimSetBuilder.Build());
                    currentIconId++;
                }

                actionBuilder.Add(parallelActionBuilder.Build());
            }

            return actionBuilder.Build();
        }

        /// <summary>
        /// Plays the win animation on all rapid icons at once, with no grouping, and only when the
        /// data builder set IsWinAnimIcons. Otherwise it returns a zero-length empty action and
        /// leaves _gameFieldPresenter unchanged.
        /// </summary>
        private AbstractIntervalAction PlaySetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var featureDto = (RapidChiliRapidFireFeatureDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            if(featureDto.IsWinAnimIcons == false)
                return new EmptyIntervalAction(0);
            
            _gameFieldPresenter = InitGameFieldPresenter(featureBuilderViewInfo, actionFeatureContext);

            IActionBuilder actionBuilder = ParallelActionBuilder.CreateActionBuilder();
            int currentIconAnimCounter = 0;

            // The vibration event, with value 5, joins the parallel set only when IsNeedVibration
            // is true.
            actionBuilder.AddIf(featureDto.IsNeedVibration, new DispatchEventAction(_eventDispatcher, new VibrationActionEvent(5)));
            
            for (int i = 0; i < featureDto.Icons.Count; i++)
            {
                for (int j = 0; j < featureDto.Icons[i].Count; j++)
                {
                    currentIconAnimCounter++;

                    var icon = featureDto.Icons[i][j];
                    string currentFeatureIconAnimSuffix = string.Format(RapidChiliConstants.RapidIconPattern, currentIconAnimCounter);

                    IActionBuilder iconAnimSetBuilder = SeriesActionBuilder.CreateActionBuilder();
                    iconAnimSetBuilder.Add(_gameFieldPresenter.Show(currentFeatureIconAnimSuffix, icon));
                    // The reel icon is hidden while its overlay plays "anim". It is shown again
                    // before the overlay hides.
                    iconAnimSetBuilder.Add(new DispatchEventAction(_eventDispatcher, new IconInfosEvent("HideIconOnReelEventId", new[] {icon})));
                    iconAnimSetBuilder.Add(_gameFieldPresenter.PlayAndWaitAll(currentFeatureIconAnimSuffix, "anim"));
                    iconAnimSetBuilder.Add(new DispatchEventAction(_eventDispatcher, new IconInfosEvent("ShowIconOnReelEventId", new[] {icon})));
                    iconAnimSetBuilder.Add(_gameFieldPresenter.Hide(icon));

                    actionBuilder.Add(iconAnimSetBuilder.Build());
                }
            }

            return actionBuilder.Build();
        }

        /// <summary>
        /// Hides everything on the stored presenter, disposes it, then disposes the resource
        /// reference, in that order. It reads _gameFieldPresenter when the set is built, so it
        /// relies on an earlier Anim Set or Play Set build.
        /// </summary>
        protected AbstractIntervalAction DisposeActionsSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            ResourceReference currentResourceReference = featureBuilderViewInfo.GetResourceReferenceByPath(RapidChiliConstants.RapidFireResourcePath);
            return new QuickSeriesAction(_gameFieldPresenter.HideAll(), _gameFieldPresenter.Dispose(), new DisposeResourceAction(currentResourceReference));
        }

        /// <summary>
        /// Chooses the free-spin or base-game holder from WasFreeSpin. It positions overlays from
        /// the context's PositionOnReelsDto and loads them from the instance of the resource at
        /// RapidFireResourcePath. Init is called before the presenter is returned.
        /// </summary>
        protected GameFieldPresenter InitGameFieldPresenter(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var currentFeatureHolder = ((RapidChiliRapidFireFeatureDto)featureBuilderViewInfo.CurrentFeatureViewDto).WasFreeSpin ? _featureHolderFreeSpins : _featureHolderBaseGame;
            ResourceReference currentResourceReference = featureBuilderViewInfo.GetResourceReferenceByPath(RapidChiliConstants.RapidFireResourcePath);
            GameFieldPresenter gameFieldPresenter = new GameFieldPresenter(new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto), currentFeatureHolder, new ReferenceResourceProvider(currentResourceReference.Instance, null));
            gameFieldPresenter.Init();
            return gameFieldPresenter;
        }
    }
}
