/*
 * Builds the animation actions for a slot feature that lays numbered overlays over special reel
 * icons and lights matching progress markers. The base class gets builders from FillAnimationSets
 * by set id, and each builder reads the icon list from the current RapidFireIconNumbersDto. The
 * full set shows the numbers, optionally flies pins to the progress markers, then resets the reel
 * icons to draw id 12 and disposes the popup resource. The static set skips the overlays and
 * redraws the icons directly. OnInitialize must run first, because every builder uses the engines,
 * holder and root scene it stores.
 */
namespace BRITEVEX.Machines.Games.Game474.RapidFireIconNumbers
{
    using System.Collections.Generic;

    using AnimationActions;
    using AnimationActions.EventBus;
    using AnimationActions.Hierarchy;
    using AnimationActions.StateMachine;

    using global::EventBus;
    using global::EventBus.Events.Data;

    using Machines.Renvatra.Contracts;
    using BRITEVEX.Machines.Contracts;

    using Monosyne.Actions.Interval;
    using Monosyne.Scene.V3;

    using global::ReelsEngine;

    using Slots.Components.Actions;
    using Slots.Games.Common.Actions;
    using Slots.Games.Common.Actions.Builders;
    using Slots.Games.Common.Features.Abstract;
    using Slots.Games.Common.Features.Dto;
    using Slots.Games.Common.Features.Dto.Icons;
    using Slots.Games.Common.Features.Dto.MultiEngine;
    using Slots.Games.Common.Features.FeatureEvent;
    using Slots.Games.Common.GameFieldPresenter;
    using Slots.Games.Common.GameFieldPresenter.Resource;
    using Slots.Games.Common.ResourceManagement_new;
    using Slots.Games.Common.ResourceManagement_new.Actions;

    public class RapidFireIconNumbersActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Base draw id for the static icons: the icon at list position i is drawn with this value
        /// plus i.
        /// </summary>
        private readonly int _staticRapidFireIconStartIndex;

        /// <summary>
        /// Draw id that blanks a reel cell while a number overlay covers it.
        /// </summary>
        private readonly int _noIconId;

        private IEventBusPublisher _eventBusPublisher;

        private ContainerNode _featureHolder;

        /// <summary>
        /// Popup resource stored by whichever builder resolved it last, and disposed later by
        /// ResetIconNumbers or DisposeRapidFireIconsFunc.
        /// </summary>
        private ResourceReference _featureContainer;

        private IReadOnlyList<ReelEngine> _reelEngines;

        /// <summary>
        /// Root scene, searched by id for the progress_i, pin_flyIcon i and total nodes.
        /// </summary>
        private ContainerNode _slotResources;

        public RapidFireIconNumbersActionSource(int staticRapidFireIconStartIndex, int noIconId)
        {
            this._staticRapidFireIconStartIndex = staticRapidFireIconStartIndex;
            this._noIconId = noIconId;
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // The cast needs a multi-engine init context, and each icon's GameFieldIndex selects
            // one engine from this list.
            this._reelEngines = ((MultiEngineFeatureInitializeContext)featureInitializeContext).ReelEngines;
            this._featureHolder = featureInitializeContext.RootScene.FindById<ContainerNode>("holder_feature");
            this._slotResources = featureInitializeContext.RootScene;
            this._eventBusPublisher = featureInitializeContext.EventBusPublisher;
        }

        protected override
            Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            FillAnimationSets()
        {
            return new Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
                       {
                           { "AddRapidFireNumbersSetId", this.AddAnimations },
                           { "StaticRapidFireNumbersSetId", this.AddStaticRapidFireNumbers }
                       };
        }

        /// <summary>
        /// Redraws the end state without number animations. It clears any earlier presentation
        /// first, then gives every icon its static draw id and shows its progress marker in one
        /// parallel step, then waits. Example: with a start index of 20 and three icons, the cells
        /// get draw ids 20, 21 and 22, and progress_0 to progress_2 switch to "show".
        /// </summary>
        private AbstractIntervalAction AddStaticRapidFireNumbers(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            var seriesBuilder = SeriesActionBuilder.CreateActionBuilder();
            seriesBuilder.Add(this.DisposeRapidFireIconsFunc(featureBuilderViewInfo));

            var innerParallelBuilder = ParallelActionBuilder.CreateActionBuilder();
            var currentFeatureViewDtoInner = featureBuilderViewInfo.CurrentFeatureViewDto as RapidFireIconNumbersDto;

            for (int i = 0; i < currentFeatureViewDtoInner.Icons.Count; i++)
            {
                ReelLinePositionIconInfo icon = currentFeatureViewDtoInner.Icons[i];

                // The marker is chosen by the icon's position in the list, not by its reel or
                // line.
                var progressNode = this._slotResources.BfSearch<ControlNode>($"progress_{i}");

                innerParallelBuilder.Add(
                    new ChangeReelIconDrawIdAction(
                        this._reelEngines[icon.GameFieldIndex],
                        this._staticRapidFireIconStartIndex + i,
                        icon.ReelIndex,
                        icon.LineIndex,
                        flipAnimaionState: false));

                innerParallelBuilder.Add(new ChangeStateAction("show", () => progressNode.StateMachine, false));
            }

            seriesBuilder.Add(innerParallelBuilder.Build());

            // Waits 400 after the parallel step before the whole action completes.
            seriesBuilder.Add(new DelayAction(400));

            return seriesBuilder.Build();
        }

        /// <summary>
        /// Builds an action that undoes an earlier presentation: reel cells go back to draw id 12
        /// with their animation stopped, every progress marker is dimmed at once, and the stored
        /// popup is disposed if there is one.
        /// </summary>
        private AbstractIntervalAction DisposeRapidFireIconsFunc(IFeatureBuilderViewInfo featureBuilderViewInfo)
        {
            var currentFeatureViewDto = featureBuilderViewInfo.CurrentFeatureViewDto as RapidFireIconNumbersDto;

            var list = new List<AbstractIntervalAction>();

            var parallelBuilder = ParallelActionBuilder.CreateActionBuilder();
            for (int i = 0; i < currentFeatureViewDto.Icons.Count; i++)
            {
                ReelLinePositionIconInfo icon = currentFeatureViewDto.Icons[i];

                list.Add(
                    new ChangeReelIconDrawIdAction(
                        this._reelEngines[icon.GameFieldIndex],
                        12,
                        icon.ReelIndex,
                        icon.LineIndex,
                        flipAnimaionState: false));

                list.Add(
                    new StopIconAnimationAction(
                        this._reelEngines[icon.GameFieldIndex],
                        icon.ReelIndex,
                        icon.LineIndex,
                        animationName: string.Empty,
                        flipAnimationState: false));

                // Uses the same per-index marker naming as the other builders, so marker i always
                // belongs to icon i.
                var progressNode = this._slotResources.BfSearch<ControlNode>($"progress_{i}");

                parallelBuilder.Add(new ChangeStateAction("dimmed", () => progressNode.StateMachine, false));
            }

            list.Add(parallelBuilder.Build());

            // This stays null until a full-set builder has resolved the popup, so a static set
            // that runs first disposes nothing.
            if (this._featureContainer != null)
            {
                list.Add(new DisposeResourceAction(this._featureContainer));
            }

            return new QuickSeriesAction(list, true);
        }

        /// <summary>
        /// Gives each caller its own presenter over the popup instance. The caller adds HideAll and
        /// Dispose actions at the end of its sequence.
        /// </summary>
        private GameFieldPresenter InitGameFieldPresenter(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var resource = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/rapidFire/scene.object");

            var iconLocationPositionProvider =
                new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto);

            var referenceResourceProvider = new ReferenceResourceProvider(resource.Instance);

            var gameFieldPresenter =
                new GameFieldPresenter(
                    iconLocationPositionProvider,
                    this._featureHolder,
                    referenceResourceProvider);

            // Init runs here while the actions are being built, before any Show or Play action
            // built on this presenter runs.
            gameFieldPresenter.Init();
            return gameFieldPresenter;
        }

        /// <summary>
        /// Runs the number overlays first. Then the win-line animation runs in parallel with, on a
        /// big win, a vibration request and the pin flights. Last, the icons reset and the popup is
        /// disposed.
        /// </summary>
        private AbstractIntervalAction AddAnimations(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            // A big win means five or more icons. Example: four icons give no vibration and no
            // flights, so their progress markers are shown during the number animation instead.
            bool bigWin = (featureBuilderViewInfo.CurrentFeatureViewDto as RapidFireIconNumbersDto).Icons.Count >= 5;

            var seriesBuilder = SeriesActionBuilder.CreateActionBuilder();

            var parallelBuilder = ParallelActionBuilder.CreateActionBuilder();

            seriesBuilder.Add(this.AddRapidFireNumbersAnimation(featureBuilderViewInfo, featureContext));

            parallelBuilder.Add(this.AddRapidFireWinLineAnimation(featureBuilderViewInfo, featureContext));

            if (bigWin)
            {
                parallelBuilder.Add(
                    new PublishRequestAction<UnitSerializable>(
                        this._eventBusPublisher,
                        "Vibration",
                        "Vibrate",
                        new VibrateData { VibrateType = 5 }));

                parallelBuilder.Add(this.AddFlyAndProgressAnimation(featureBuilderViewInfo, featureContext));
            }

            seriesBuilder.AppendBuilder(parallelBuilder);

            // Runs only after the parallel step ends, so the icons go back to draw id 12 after
            // every overlay and flight has finished.
            seriesBuilder.Add(ResetIconNumbers(featureBuilderViewInfo));

            return seriesBuilder.Build();
        }

        /// <summary>
        /// Attaches the popup under the feature holder. It then shows the icons one after another
        /// by blanking each reel cell and playing its number overlay with sound, and finally
        /// switches all cells at once to their static draw ids.
        /// </summary>
        private AbstractIntervalAction AddRapidFireNumbersAnimation(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            var currentFeatureViewDto = featureBuilderViewInfo.CurrentFeatureViewDto as RapidFireIconNumbersDto;

            // Overwrites the shared field. The win-line and fly builders resolve the same path
            // again and overwrite it too.
            this._featureContainer = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/rapidFire/scene.object");

            var sound = this._featureContainer.Instance.BfSearch<SoundNode>("rapid_fire_number_animation_sound");

            var gameFieldPresenter = this.InitGameFieldPresenter(featureBuilderViewInfo, featureContext);

            var topsereies = SeriesActionBuilder.CreateActionBuilder();

            var staticAnim = ParallelActionBuilder.CreateActionBuilder();

            // The popup instance is attached before the icon steps so the overlays have a visible
            // parent.
            topsereies.Add(new AddChildToHolderAction(this._featureHolder, this._featureContainer.Instance, true));

            for (var i = 0; i < currentFeatureViewDto.Icons.Count; i++)
            {
                var icon = currentFeatureViewDto.Icons[i];

                var iconSeries = ParallelActionBuilder.CreateActionBuilder();

                iconSeries.Add(
                    new ChangeReelIconDrawIdAction(
                        this._reelEngines[icon.GameFieldIndex],
                        this._noIconId,
                        icon.ReelIndex,
                        icon.LineIndex,
                        flipAnimaionState: false));

                // Shows the progress marker here only when there are fewer than five icons. With
                // five or more, AddPinFlyingAnimation shows it, so each marker is switched to
                // "show" by one path.
                iconSeries.Add(this.CreateNumberAnimation(icon, "show", i, gameFieldPresenter, sound, true, currentFeatureViewDto.Icons.Count < 5));

                // Each icon's parallel step is added to the series, so with three icons the second
                // overlay starts only after the first has finished.
                topsereies.AppendBuilder(iconSeries);

                // These static draw ids are collected and applied together after every overlay has
                // played.
                staticAnim.Add(
                    new ChangeReelIconDrawIdAction(
                        this._reelEngines[icon.GameFieldIndex],
                        this._staticRapidFireIconStartIndex + i,
                        icon.ReelIndex,
                        icon.LineIndex,
                        flipAnimaionState: false));
            }

            topsereies.AppendBuilder(staticAnim);

            topsereies.Add(gameFieldPresenter.HideAll());
            topsereies.Add(gameFieldPresenter.Dispose());

            return topsereies.Build();
        }

        /// <summary>
        /// Runs three things in parallel: showing the overlay rapid_icon_index at the icon, playing
        /// the given state on that overlay, and optionally switching the progress marker and
        /// playing the sound.
        /// </summary>
        private AbstractIntervalAction CreateNumberAnimation(
            ReelLinePositionIconInfo icon,
            string state,
            int index,
            GameFieldPresenter gameFieldPresenter,
            SoundNode sound,
            bool addSound = false,
            bool addProgressAnimation = false)
        {
            var progressNode = this._slotResources.BfSearch<ControlNode>($"progress_{index}");

            var anim = ParallelActionBuilder.CreateActionBuilder();
            
            var FirstAnimation = SeriesActionBuilder.CreateActionBuilder();
            
            FirstAnimation.Add(gameFieldPresenter.Show($"rapid_icon_{index}", icon));

            anim.AppendBuilder(FirstAnimation);

            if (addProgressAnimation)
            {
                anim.Add(new ChangeStateAction("show", () => progressNode.StateMachine, false));
            }

            if (addSound)
            {
                // The sound is added only when the popup contains the sound node.
                anim.AddIf(
                    sound != null,
                    new PlaySoundOnceAction(() => sound, false, true));
            }

            anim.Add(gameFieldPresenter.PlayAndWaitAll($"rapid_icon_{index}", state));

            return anim.Build();
        }

        /// <summary>
        /// Plays the "anim" state on every icon's overlay in parallel, without sound because
        /// addSound keeps its default, then hides and disposes its presenter.
        /// </summary>
        private AbstractIntervalAction AddRapidFireWinLineAnimation(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            var currentFeatureViewDto = featureBuilderViewInfo.CurrentFeatureViewDto as RapidFireIconNumbersDto;

            this._featureContainer = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/rapidFire/scene.object");

            var sound = this._featureContainer.Instance.BfSearch<SoundNode>("rapid_fire_number_animation_sound");

            var gameFieldPresenter = this.InitGameFieldPresenter(featureBuilderViewInfo, featureContext);

            var topAnim = SeriesActionBuilder.CreateActionBuilder();
            var anim = ParallelActionBuilder.CreateActionBuilder();

            for (var i = 0; i < currentFeatureViewDto.Icons.Count; i++)
            {
                var icon = currentFeatureViewDto.Icons[i];

                // With fewer than three icons nothing is added, so the parallel step is empty and
                // only the hide and dispose actions run.
                if (currentFeatureViewDto.Icons.Count >= 3)
                {
                    anim.Add(this.CreateNumberAnimation(icon, "anim", i, gameFieldPresenter, sound));
                }
            }

            topAnim.AppendBuilder(anim);
            topAnim.Add(gameFieldPresenter.HideAll());
            topAnim.Add(gameFieldPresenter.Dispose());

            return topAnim.Build();
        }

        /// <summary>
        /// Used only on the big-win path. It runs the staggered pin flights on a separate
        /// presenter, then hides and disposes that presenter.
        /// </summary>
        private AbstractIntervalAction AddFlyAndProgressAnimation(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            this._featureContainer = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/rapidFire/scene.object");

            var gameFieldPresenter = this.InitGameFieldPresenter(featureBuilderViewInfo, featureContext);

            var topAnim = SeriesActionBuilder.CreateActionBuilder();

            topAnim.Add(this.CreateFlyAnimation(featureBuilderViewInfo, gameFieldPresenter));
            topAnim.Add(gameFieldPresenter.HideAll());
            topAnim.Add(gameFieldPresenter.Dispose());

            return topAnim.Build();
        }

        /// <summary>
        /// Starts one flight per icon in parallel, each delayed by its index.
        /// </summary>
        private AbstractIntervalAction CreateFlyAnimation(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            GameFieldPresenter gameFieldPresenter)
        {
            var currentFeatureViewDto = featureBuilderViewInfo.CurrentFeatureViewDto as RapidFireIconNumbersDto;
            var iTotalControlNode = this._slotResources.BfSearch<ControlNode>("total");

            var topAnim = SeriesActionBuilder.CreateActionBuilder();

            var anim = ParallelActionBuilder.CreateActionBuilder();

            for (var i = 0; i < currentFeatureViewDto.Icons.Count; i++)
            {
                anim.Add(this.AddPinFlyingAnimationWithDelay(featureBuilderViewInfo, i, gameFieldPresenter));
            }

            topAnim.AppendBuilder(anim);

            // Only when exactly nine icons are present does the sequence also wait for the total
            // node's state machine on the "anim" state.
            if (currentFeatureViewDto.Icons.Count == 9)
            {
                topAnim.Add(
                    new WaitStateAction(
                        "anim",
                        new StateMachineSource(() => iTotalControlNode.StateMachine)));
            }

            return topAnim.Build();
        }

        /// <summary>
        /// Staggers the flights: the icon at index 0 starts at once and the one at index 4 after a
        /// delay of 800.
        /// </summary>
        private AbstractIntervalAction AddPinFlyingAnimationWithDelay(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            int index,
            GameFieldPresenter gameFieldPresenter)
        {
            var anim = SeriesActionBuilder.CreateActionBuilder();

            anim.Add(new DelayAction(200 * index));
            anim.Add(this.AddPinFlyingAnimation(featureBuilderViewInfo, index, gameFieldPresenter));

            return anim.Build();
        }

        /// <summary>
        /// Works in two stages. First the fly_index overlay is shown at the icon, moved toward the
        /// pin_flyIcon node and played in "show". Then it plays "scale" while the matching progress
        /// marker switches to "show".
        /// </summary>
        private AbstractIntervalAction AddPinFlyingAnimation(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            int index,
            GameFieldPresenter gameFieldPresenter)
        {
            var currentFeatureViewDto = featureBuilderViewInfo.CurrentFeatureViewDto as RapidFireIconNumbersDto;

            var flyIcon =
                this._slotResources.BfSearch<ControlNode>($"pin_flyIcon{index}");

            var anim1 = SeriesActionBuilder.CreateActionBuilder();

            var icon = currentFeatureViewDto.Icons[index];

            var flyAnim = ParallelActionBuilder.CreateActionBuilder();

            flyAnim.Add(gameFieldPresenter.Show($"fly_{index}", icon));
            // 474f is passed to the presenter as given.
            flyAnim.Add(gameFieldPresenter.MoveToPinCenter($"fly_{index}", icon, flyIcon, 474f));
            flyAnim.Add(gameFieldPresenter.PlayAndWaitAll($"fly_{index}", "show"));

            anim1.AppendBuilder(flyAnim);

            var icon2Anim = ParallelActionBuilder.CreateActionBuilder();

            icon2Anim.Add(gameFieldPresenter.PlayAndWaitAll($"fly_{index}", "scale"));

            var progressNode = this._slotResources.BfSearch<ControlNode>($"progress_{index}");

            icon2Anim.Add(new ChangeStateAction("show", () => progressNode.StateMachine, false));

            // Only the last icon plays the collected sound. On the big-win path there are at least
            // five icons, so the last index is always 4 or more.
            if (index == currentFeatureViewDto.Icons.Count - 1 && index >= 4)
            {
                var jackpotCollectedSound =
                    this._featureContainer.Instance.BfSearch<SoundNode>("rapid_fire_symbol_collected_sound");

                icon2Anim.AddIf(jackpotCollectedSound != null, new PlaySoundOnceAction(() => jackpotCollectedSound, true));
            }

            anim1.AppendBuilder(icon2Anim);

            return anim1.Build();
        }

        /// <summary>
        /// Runs at the end of the full set. It returns every icon cell to draw id 12 in parallel,
        /// then disposes the popup resource stored last.
        /// </summary>
        private AbstractIntervalAction ResetIconNumbers(IFeatureBuilderViewInfo featureBuilderViewInfo)
        {
            var currentFeatureViewDto = featureBuilderViewInfo.CurrentFeatureViewDto as RapidFireIconNumbersDto;

            var topAnim = SeriesActionBuilder.CreateActionBuilder();

            var anim = ParallelActionBuilder.CreateActionBuilder();

            foreach (var icon in currentFeatureViewDto.Icons)
            {
                anim.Add(
                    new ChangeReelIconDrawIdAction(
                        this._reelEngines[icon.GameFieldIndex],
                        12,
                        icon.ReelIndex,
                        icon.LineIndex,
                        flipAnimaionState: false));
            }

            topAnim.AppendBuilder(anim);

            // No null check here: this disposes whatever resource the earlier builders stored in
            // the field.
            topAnim.Add(new DisposeResourceAction(this._featureContainer));

            return topAnim.Build();
        }
    }
}
