/*
 * Builds the animations for the adjacent-chips feature. Each chip in the view DTO becomes a
 * fly_icon node that shows a cash value and flies from its source cell to its target cell, while a
 * background animation and a sound play alongside. OnInitialize caches the scene nodes, the bet
 * manager, the reel multiplier table and the first reel engine. "Show Set" creates a
 * GameFieldPresenter once, then runs the flights and then a welcome popup. "DisposeActions" hides
 * and disposes that presenter, releases the resource and clears the presenter field so a later
 * show set can build it again. While the presenter exists, further show sets return an empty
 * action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Games.Game487.Slot.AdjacentChips.Dto;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.EventArgs;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse;
using BRITEVEX.Machines.Slots.Games.Common.Views;
// using BRITEVEX.Machines.Slots.Games.Components.CreditsLabel; (a namespace the program does not hold; nothing of it is used here)
// using BRITEVEX.Machines.Slots.Games.Components.CreditsLabel.Action; (a namespace the program does not hold; nothing of it is used here)
// using BRITEVEX.Machines.Slots.Games.Components.Popups.Config; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Games.Game487.Slot.AdjacentChips
{
    public class HappyLionCrackItAdjacentChipsFeatureActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Scene node that receives the presenter's fly icons.
        /// </summary>
        private ContainerNode _featureHolder;

        /// <summary>
        /// The FlyIcon scene reference is fetched on each show set and released by the dispose set.
        /// Text labels for the fly icons are looked up in it.
        /// </summary>
        private ResourceReference _featureContainer;

        private ContainerNode _slotResources;

        /// <summary>
        /// Non-null from a show set until the dispose sequence clears it. It is the guard that
        /// stops the animation from being built twice.
        /// </summary>
        private GameFieldPresenter _flyIconPresenter;

        private BetManager BetManager;

        /// <summary>
        /// Per-reel, per-icon multiplier lists from the start-game response, searched by
        /// GetMultipliers.
        /// </summary>
        private ScatterBucksReelInfo[] _scatterBucksReelInfos;

        private RangeFormatContainer _formatter;

        private ReelEngine _reelEngine;

        protected ISlotEventDispatcher SlotEventDispatcher;

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _featureHolder = featureInitializeContext.RootScene.FindById<ContainerNode>("fly_icons_holder");
            _slotResources = featureInitializeContext.RootScene;
            _scatterBucksReelInfos = featureInitializeContext.StartGameResponse.ScatterBucksReelInfos;
            BetManager = featureInitializeContext.BetManager;
            _formatter = new RangeFormatContainer(RangeFormatterInfoPresets.ShortRangeFormatterInfos);
            // Only the first reel engine is used. Draw-id changes during the flights go to this
            // engine.
            _reelEngine = featureInitializeContext.ReelEngines[0];
            SlotEventDispatcher = featureInitializeContext.EventDispatcher;
        }

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>()
                {
                    {"Show Set", AnimSetFunc},
                    {"DisposeActions", DisposeSetFunc}
                };
        }

        private AbstractIntervalAction AnimSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {

            // A repeated show set before DisposeActions adds nothing and leaves the existing fly
            // icons as they are.
            if (_flyIconPresenter != null)
            {
                return new EmptyIntervalAction(0);
            }

            _featureContainer = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/FlyIcon/scene.object");

            PositionOnReelsEngineDto positionOnReels = featureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(0);

            // The presenter fetches its own reference to the same FlyIcon path. Text labels are
            // still read through _featureContainer.
            _flyIconPresenter = InitGameFieldPresenter(featureBuilderViewInfo, featureContext);

            // Runs in series, so the whole parallel group of flights finishes before the popup
            // action starts.
            IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            actionBuilder.Add(CreateFlyAnimation(featureBuilderViewInfo, _flyIconPresenter, positionOnReels));

            actionBuilder.Add(GetWelcomeCoinGrabPopup());
            return actionBuilder.Build();
        }

        private AbstractIntervalAction DisposeSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            if (_flyIconPresenter != null)
            {
                actionBuilder.Add(_flyIconPresenter.HideAll());

                actionBuilder.Add(_flyIconPresenter.Dispose());

                // The null reset is queued as an action rather than done now. The AnimSetFunc
                // guard therefore stays closed until the sequence reaches this step, after hide
                // and dispose.
                actionBuilder.Add(new FuncIntervalAction(() => { _flyIconPresenter = null; }, true));
            }
            if (_featureContainer != null)
            {
                actionBuilder.Add(new DisposeResourceAction(_featureContainer));
            }

            return actionBuilder.Build();
        }

        /// <summary>
        /// Virtual so a derived source can supply a different popup action. The default passes the
        /// event name and the dispatcher to ShowPopupAction.
        /// </summary>
        protected virtual AbstractIntervalAction GetWelcomeCoinGrabPopup()
        {
            return new ShowPopupAction("ShowWelcomeCoinGrabPopupEvent", SlotEventDispatcher);
        }

        private AbstractIntervalAction CreateFlyAnimation(IFeatureBuilderViewInfo
        featureBuilderViewInfo, GameFieldPresenter gameFieldPresenter, PositionOnReelsEngineDto positionOnReels)
        {
            // Expects the current view DTO to be the AdjacentChipsDto produced by the data
            // builder.
            AdjacentChipsDto moveDto = featureBuilderViewInfo.CurrentFeatureViewDto as AdjacentChipsDto;
            var additionalAnimations = _slotResources.BfSearch<ControlNode>("green_bg_anim");

            // The background state change, every chip's flight and the sound are all added to one
            // parallel builder.
            IActionBuilder actionBuilders = ParallelActionBuilder.CreateActionBuilder();
            actionBuilders.Add(new ChangeStateAction("show", () => additionalAnimations.StateMachine, false));
            foreach (var m in moveDto.MovingIcons)
            {
                actionBuilders.Add(AddPinFlyingAnimation(m, gameFieldPresenter, positionOnReels));
            }
            actionBuilders.Add(PlaySoundById(_featureContainer, "chip_moves_across_sound", false));
            return actionBuilders.Build();
        }

        private AbstractIntervalAction AddPinFlyingAnimation(AdjacentChipsMoveIconInfo iconInfo,
        GameFieldPresenter gameFieldPresenter, PositionOnReelsEngineDto positionOnReels)
        {
            // The end point is a world position taken from the destination reel and line. The
            // start point is resolved by the presenter from FromLocation.
            Vector2D toEffectPosition = positionOnReels.GetWorldPositionOnReels(iconInfo.ToLocation.ReelIndex,
                iconInfo.ToLocation.LineIndex);
            IActionBuilder executeSeriesBuilder = SeriesActionBuilder.CreateActionBuilder();
            IActionBuilder executeInParallelBuilder = ParallelActionBuilder.CreateActionBuilder();
            // Each icon id has its own fly_icon_<id> template in the FlyIcon scene, with a
            // txt_fastCash label inside it.
            var textNode = _featureContainer.Instance.BfSearch<ControlNode>($"fly_icon_{iconInfo.IconId}")
                .BfSearch<BitmapTextNode>("txt_fastCash");

            // The value is the total bet times the first multiplier for the source reel and icon.
            // For example, a total bet of 2 and a multiplier of 5 give 10, which the short range
            // presets then format. A matching reel info entry with at least one multiplier must
            // exist.
            var value = GetIconBaseValue() * GetMultipliers(iconInfo.FromLocation.ReelIndex, iconInfo.IconId).First();
            // The label text is changed first, in series, before the show, move and animation
            // group starts.
            executeSeriesBuilder.Add(new ChangeTextAction(_formatter.Format(value), () => textNode, false));

            executeInParallelBuilder.Add(gameFieldPresenter.Show($"fly_icon_{iconInfo.IconId}",
                iconInfo.FromLocation));

            executeInParallelBuilder.Add(gameFieldPresenter.MoveToPosition($"fly_icon_{iconInfo.IconId}",
                iconInfo.FromLocation, toEffectPosition, 2000f));

            executeInParallelBuilder.Add(
                gameFieldPresenter.PlayAndWaitAll($"fly_icon_{iconInfo.IconId}", "anim"));

            // Runs alongside the flight and sets the reel icon draw id at the source cell to -1.
            executeInParallelBuilder.Add(new ChangeReelIconDrawIdAction(_reelEngine, -1,
                iconInfo.FromLocation.ReelIndex, iconInfo.FromLocation.LineIndex, true));

            // The series is the text change followed by the parallel show, move, animation and
            // draw-id group.
            executeSeriesBuilder.AppendBuilder(executeInParallelBuilder);
            return executeSeriesBuilder.Build();
        }

        private GameFieldPresenter InitGameFieldPresenter(IFeatureBuilderViewInfo featureBuilderViewInfo,
        IActionFeatureContext actionFeatureContext)
        {
            var referenceResource = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/FlyIcon/scene.object");

            var byIconLocationPositionProvider =
                new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto);
            var referenceResourceProvider =
                new ReferenceResourceProvider(referenceResource.Instance, null);

            GameFieldPresenter gameFieldPresenter =
                new GameFieldPresenter(byIconLocationPositionProvider, _featureHolder, referenceResourceProvider);

            // The presenter is initialised here, before any show or move actions are built on it.
            gameFieldPresenter.Init();
            return gameFieldPresenter;
        }

        private AbstractIntervalAction PlaySoundById(ResourceReference resourceReference,
        string id, bool waitForSoundEnd)
        {
            var sound = resourceReference.Instance.BfSearch<SoundNode>(id);
            IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            // When the sound node is missing, the result is an empty series, so the surrounding
            // parallel animation still builds.
            actionBuilder.AddIf(sound != null,
                new PlaySoundOnceAction(() => sound, waitForSoundEnd));
            return actionBuilder.Build();
        }

        private double GetIconBaseValue()
        {
            return BetManager.TotalBet;
        }

        /// <summary>
        /// Searches the reel infos linearly; the first entry matching both reel and icon wins. It
        /// returns null when nothing matches.
        /// </summary>
        private IReadOnlyList<double> GetMultipliers(int reelId, int iconId)
        {
            IReadOnlyList<double> result = null;
            for (int i = 0; i < _scatterBucksReelInfos.Length; ++i)
            {
                if (_scatterBucksReelInfos[i].ReelId == reelId && _scatterBucksReelInfos[i].IconId == iconId)
                {
                    result = _scatterBucksReelInfos[i].Multipliers;
                    break;
                }
            }
            return result;
        }
    }
}
