/*
 * Runs the selection flow of a map popup. Touch and click handlers show and hide two tooltip
 * groups. A button per selectable location opens a confirmation, and its yes/no buttons either
 * record a result and play the chosen path or return to the map. Every animation is a series built
 * from `_container` and handed to `_animationPlayer`. The flow shares `_selectedPath`,
 * `_popupResult`, `_buttonsSubscriptions` and the two tooltip flags, and it relies on that order:
 * items are subscribed, a click stores a path, then yes/no settle it. The long tail of public
 * methods each posts one fixed event string to one widget's state machine.
 */
using System;
using System.Collections.Generic;
using ContentSystem;
using Monosyne.Scene.V3;
using Monosyne.Scene.Common.Message;
using Monosyne.Scene.Common;
using Monosyne.Events;
using Monosyne.Events.Filters;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Actions;
using SF.Common.UI;
using BRITEVEX.ProgressMap.Dto;
using BRITEVEX.ProgressMap.UI;
using Monosyne.Ext;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using Newtonsoft.Json;

namespace BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy
{
    using AnimationBuilder = global::BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public partial class MyDearPuppyMapSelectionPopup : PopupV3<bool>, IAnimationPlayerLogger, IMapSelectionPopup
    {
        #region tooltips

        /// <summary>
        /// Sets the flag before wiring the handlers, because `HideJackpotTooltip` does nothing
        /// unless the flag is set, so a tap arriving right after this call still hides the tooltip.
        /// </summary>
        private void ShowJackpotTooltip()
        {
            _jackpotTooltipAreShowing = true;

            // Both the touch button and the tooltip's event filter route back to
            // `HideJackpotTooltip`. Either kind of touch closes the tooltip, and both hooks are
            // undone together on hide.
            _btn_jpTouch.TouchEvent += HideJackpotTooltip;
            _tooltip_jackPot.EventFilters.Add(_hideJackpotTooltip);

            // Each series is created against `_container`, so the widget name "tooltip_jackPot"
            // has to resolve through that container's resource mapping.
            var animationSeries = AnimationBuilder.CreateSeries(_container);

            animationSeries
                .State.ChangeState("tooltip_jackPot", "show")
                ;

            _animationPlayer.PlayInTemporaryChannel(animationSeries.Build());
        }
        /// <summary>
        /// The optional parameters let this method be both a touch-event handler and a plain call
        /// with no arguments, as `PlayAnimationConfirmation` uses it. The flag makes repeat calls
        /// no-ops, so the handlers are removed and the "hide" state is played at most once per
        /// show.
        /// </summary>
        private void HideJackpotTooltip(WidgetNode widgetNode = null, AbstractTouchEvent abstractTouchEvent = null)
        {
            if (_jackpotTooltipAreShowing)
            {
                _jackpotTooltipAreShowing = false;

                // Removes exactly the two hooks `ShowJackpotTooltip` added, keeping subscribe and
                // unsubscribe balanced across repeated show/hide cycles.
                _btn_jpTouch.TouchEvent -= HideJackpotTooltip;
                _tooltip_jackPot.EventFilters.Remove(_hideJackpotTooltip);

                var animationSeries = AnimationBuilder.CreateSeries(_container);

                animationSeries
                    .State.ChangeState("tooltip_jackPot", "hide")
                    ;

                _animationPlayer.PlayInTemporaryChannel(animationSeries.Build());
            }
        }

        /// <summary>
        /// Detaches itself from the info button while the tooltips are up, so extra clicks on info
        /// cannot run the show logic again or stack more `HideTooltips` handlers.
        /// </summary>
        private void ShowTooltips()
        {
            _tooltipsAreShowing = true;

            // The tooltip area's filter and the touch button both lead to `HideTooltips`, whose
            // flag check lets whichever fires first do the work.
            _tooltips.EventFilters.Add(_hideTooltips);
            _btn_touch.TouchEvent += HideTooltips;
            _btn_info.Clicked -= ShowTooltips;

            var animationSeries = AnimationBuilder.CreateSeries(_container);

            animationSeries
                .State.ChangeState("tooltips", "show")
                ;

            _animationPlayer.PlayInTemporaryChannel(animationSeries.Build());
        }
        /// <summary>
        /// Guarded by `_tooltipsAreShowing` in the same way as the jackpot variant. That guard is
        /// why `PlayAnimationConfirmation` can call it even when no tooltips are open.
        /// </summary>
        private void HideTooltips(WidgetNode widgetNode = null, AbstractTouchEvent abstractTouchEvent = null)
        {
            if (_tooltipsAreShowing)
            {
                _tooltipsAreShowing = false;

                _tooltips.EventFilters.Remove(_hideTooltips);
                _btn_touch.TouchEvent -= HideTooltips;

                var animationSeries = AnimationBuilder.CreateSeries(_container);

                // Waits for the "hide" state instead of only requesting it. This series is the
                // only place the info button gets `ShowTooltips` back, so if it never completes,
                // the info button stays without its click handler.
                animationSeries
                    .State.WaitState("tooltips", "hide")
                    .General.Custom(new FuncIntervalAction(() => { _btn_info.Clicked += ShowTooltips; })) // AFTER STATE IS CHANGED
                    ;

                _animationPlayer.PlayInTemporaryChannel(animationSeries.Build());
            }
        }

        #endregion

        /// <summary>
        /// Returns the action instead of playing it, so the caller can place it inside a larger
        /// sequence. When enabled, the button gets its click handler and an "up" state change.
        /// Otherwise the button is only marked disabled and the returned action is a series with no
        /// steps.
        /// </summary>
        AbstractIntervalAction ActivateBackButton(Boolean closeButtonEnabled)
        {
            var animationSeries = AnimationBuilder.CreateSeries(_container);

            if (closeButtonEnabled == true)
            {
                animationSeries
                    .State.ChangeState("btn_backToGame", "up");

                _btn_backToGame.Clicked += BackButtonClicked;
            }
            else
            {
                _btn_backToGame.Disabled = true;
            }

            return animationSeries.Build();
        }
        /// <summary>
        /// Detaches first, so a second click during the hide animation cannot call `PlayHideAnim`
        /// again.
        /// </summary>
        private void BackButtonClicked()
        {
            _btn_backToGame.Clicked -= BackButtonClicked;

            PlayHideAnim();
        }

        /// <summary>
        /// Builds an action factory container of the kind passed to `AnimationBuilder.CreateSeries`
        /// throughout this class. It parses the configured resource-id mapping into an objects map
        /// and exposes `_sceneObject` through a single cached provider named "RootScene". Names
        /// used in the state changes are looked up through these two pieces.
        /// </summary>
        private IActionFactoryContainer InitContainer()
        {
            var objectsMap = ResourceMappingUtils.ParseDictionary(_mapViewConfiguration.ResourceIdMapping);

            var resourceProviders = new List<IResourceProvider>
            {
                new ResourceProviderWithCache(new ResourceProvider("RootScene", _sceneObject)),
            };

            var _actionFactoryContainerProvider = new DefaultActionFactoryContainerProvider(null);

            var partBuilder = _actionFactoryContainerProvider.GetActionFactoryContainer(resourceProviders, objectsMap);

            return partBuilder;
        }
        /// <summary>
        /// Maps each selectable path to the button that represents it. The key's type is turned
        /// into an art number through `LocationArtNumbers`, and the widget id is "item_" plus that
        /// number; a type with art number 3 finds "item_3". Two paths resolving to the same button
        /// make `Dictionary.Add` throw, and so does a null widget from `FindById`.
        /// </summary>
        private Dictionary<ButtonNode, MapItemDto> BuildSelectableItems()
        {
            var result = new Dictionary<ButtonNode, MapItemDto>();
            foreach (var record in _uiModel.SelectableModel.LocationsForSelectPaths)
            {
                var artNumber = _mapViewConfiguration.LocationArtNumbers[record.Key.type];

                var nodeName = $"item_{artNumber}";
                var widget = _map.FindById<ButtonNode>(nodeName);

                // The value stored is the path DTO itself. The click handlers pass it on
                // unchanged, so it later supplies `groupId`, `type` and `info` to the confirmation
                // and result code.
                result.Add(widget, record.Value);
            }

            return result;
        }

        /// <summary>
        /// Unsubscribes every item button before storing the choice. Further taps while the
        /// confirmation is open cannot replace `_selectedPath`, and the buttons come back only
        /// through `CloseAndSubscribe`.
        /// </summary>
        private void ProcessItemClicked(MapItemDto selectedPath)
        {
            UnsubscribeItemButtons();

            _selectedPath = selectedPath;

            PlayAnimationConfirmation();
        }

        /// <summary>
        /// Builds the confirmation sequence for `_selectedPath`. It first disables the info button,
        /// closes both tooltip groups, freezes the title and sets the locations with `false`. Then
        /// it shows the confirmation with the target location's icon, waits for the show to finish,
        /// and settles it into "static". Only after that does it attach yes/no, so those buttons do
        /// nothing while the panel animates in.
        /// </summary>
        private void PlayAnimationConfirmation()
        {
            var animationSeries = AnimationBuilder.CreateSeries(_container);

            // `info` is read back as JSON text. Content that does not deserialize into
            // `MyDearPuppyMapFromToDto` throws here, before any animation is built.
            var fromToDto = JsonConvert.DeserializeObject<MyDearPuppyMapFromToDto>(_selectedPath.info.ToString());

            // The destination's art number picks a state of "process_icons" named like the item
            // widgets; a `to` with art number 2 selects state "item_2".
            var artNumber = _mapViewConfiguration.LocationArtNumbers[fromToDto.to];
            var nodeName = $"item_{artNumber}";

            animationSeries
                .General.Custom(MyDearPuppyMapSelectionActionSource.DisableInfoButton(_container))
                .General.Custom(new FuncIntervalAction(() => { HideJackpotTooltip(); })) // BEFORE PARALLEL ANIMATION
                .General.Custom(new FuncIntervalAction(() => { HideTooltips(); })) // BEFORE PARALLEL ANIMATION
                .State.ChangeState("title", "static")
                .General.Custom(MyDearPuppyMapSelectionActionSource.SetLocationsStates(_container, _uiModel, _mapViewConfiguration, false))

                .State.ChangeState("confirmation", "show")
                .State.ChangeState("process_icons", nodeName)

                .State.WaitState("confirmation", "show")
                .State.ChangeState("confirmation", "static")
                .General.Custom(new FuncIntervalAction(() => { SubscribeConfirmationClick(); })) // AFTER STATE IS CHANGED
                ;

            _animationPlayer.PlayInTemporaryChannel(animationSeries.Build());
        }

        /// <summary>
        /// Attaches both answers at once, and each answer handler removes both. Exactly one of yes
        /// or no can run per confirmation.
        /// </summary>
        private void SubscribeConfirmationClick()
        {
            _btn_no.Clicked += CloseAndSubscribe;
            _btn_yes.Clicked += CloseAndSelect;
        }

        /// <summary>
        /// The "no" answer. It clears the stored choice, hides the confirmation and resets it to
        /// "default", restarts the title and sets the locations with `true`. Item buttons are
        /// resubscribed only after all of that, so no new selection starts while the map is still
        /// being restored.
        /// </summary>
        private void CloseAndSubscribe()
        {
            _btn_no.Clicked -= CloseAndSubscribe;
            _btn_yes.Clicked -= CloseAndSelect;

            _selectedPath = null;

            var animationSeries = AnimationBuilder.CreateSeries(_container);

            animationSeries
                .General.Custom(MyDearPuppyMapSelectionActionSource.EnableInfoButton(_container))
                .State.WaitState("confirmation", "hide")
                .State.ChangeState("confirmation", "default")
                .State.ChangeState("title", "play")
                .General.Custom(MyDearPuppyMapSelectionActionSource.SetLocationsStates(_container, _uiModel, _mapViewConfiguration, true))
                .General.Custom(new FuncIntervalAction(() => { SubscribeItemButtons(); })) // AFTER STATE IS CHANGED
                ;

            _animationPlayer.PlayInTemporaryChannel(animationSeries.Build());
        }
        /// <summary>
        /// The "yes" answer. The result is built from `_selectedPath` as a `Progress` selection
        /// carrying its `groupId` and `type`. It is stored in `_popupResult` before the animation
        /// so the final step of `PlayAnimationOfSelectedPath` can hand it on; `_selectedPath` must
        /// still be the value set by `ProcessItemClicked`.
        /// </summary>
        private void CloseAndSelect()
        {
            _btn_no.Clicked -= CloseAndSubscribe;
            _btn_yes.Clicked -= CloseAndSelect;

            _popupResult = new MapSelectionPopupResult(MapSelectionType.Progress, _selectedPath.groupId, _selectedPath.type);

            PlayAnimationOfSelectedPath();
        }

        /// <summary>
        /// Hides and resets the confirmation, then runs the path animation for the chosen item.
        /// `PathSelected` is called last, so the result is reported only after the selection has
        /// been shown.
        /// </summary>
        private void PlayAnimationOfSelectedPath()
        {
            var animationSeries = AnimationBuilder.CreateSeries(_container);

            animationSeries
                .State.WaitState("confirmation", "hide")
                .State.ChangeState("confirmation", "default")
                .General.Custom(MyDearPuppyMapSelectionActionSource.SelectedPathAnimation(_container, _uiModel, _selectedPath, _mapViewConfiguration))

                .General.Custom(new FuncIntervalAction(() => { PathSelected(_popupResult); })) // AFTER STATE IS CHANGED
                ;

            _animationPlayer.PlayInTemporaryChannel(animationSeries.Build());
        }
        /// <summary>
        /// Creates a fresh subscription map on each call and keeps the exact delegate attached to
        /// each button. A newly written lambda would not match on `-=`, so the stored instance is
        /// what lets `UnsubscribeItemButtons` detach it.
        /// </summary>
        private void SubscribeItemButtons()
        {
            _buttonsSubscriptions = new Dictionary<ButtonNode, Action>();

            foreach (var record in _selectableItems)
            {
                // Captures the loop variable. Under C# 5 and later each iteration gets its own
                // `record`, so every button passes its own path DTO rather than the last one.
                Action action = () => ProcessItemClicked(record.Value);

                _buttonsSubscriptions[record.Key] = action;
                record.Key.Clicked += action;
            }
        }

        /// <summary>
        /// Detaches the delegates recorded by the last `SubscribeItemButtons` call. The map itself
        /// is left in place and is replaced on the next subscribe.
        /// </summary>
        private void UnsubscribeItemButtons()
        {
            foreach (var record in _buttonsSubscriptions)
            {
                record.Key.Clicked -= record.Value;
            }
        }

        /// <summary>
        /// From here down, each public method posts one fixed event string to one widget's state
        /// machine directly, with no animation series, flags or handler changes around it.
        /// </summary>
        public void Map_Default()
        {
            _map.PostStateMachineEvent("default");
        }

        public void Map_Show()
        {
            _map.PostStateMachineEvent("show");
        }

        public void Map_Base()
        {
            _map.PostStateMachineEvent("base");
        }

        public void Map_Hide()
        {
            _map.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Items 0 through 5 each get the same seven events: up_0, up_1, anim_0, anim_1, dis_0,
        /// dis_1 and win.
        /// </summary>
        public void Item_0_Up0()
        {
            _item_0.PostStateMachineEvent("up_0");
        }

        public void Item_0_Up1()
        {
            _item_0.PostStateMachineEvent("up_1");
        }

        public void Item_0_Anim0()
        {
            _item_0.PostStateMachineEvent("anim_0");
        }

        public void Item_0_Anim1()
        {
            _item_0.PostStateMachineEvent("anim_1");
        }

        public void Item_0_Dis0()
        {
            _item_0.PostStateMachineEvent("dis_0");
        }

        public void Item_0_Dis1()
        {
            _item_0.PostStateMachineEvent("dis_1");
        }

        public void Item_0_Win()
        {
            _item_0.PostStateMachineEvent("win");
        }

        public void Item_1_Up0()
        {
            _item_1.PostStateMachineEvent("up_0");
        }

        public void Item_1_Up1()
        {
            _item_1.PostStateMachineEvent("up_1");
        }

        public void Item_1_Anim0()
        {
            _item_1.PostStateMachineEvent("anim_0");
        }

        public void Item_1_Anim1()
        {
            _item_1.PostStateMachineEvent("anim_1");
        }

        public void Item_1_Dis0()
        {
            _item_1.PostStateMachineEvent("dis_0");
        }

        public void Item_1_Dis1()
        {
            _item_1.PostStateMachineEvent("dis_1");
        }

        public void Item_1_Win()
        {
            _item_1.PostStateMachineEvent("win");
        }

        public void Item_2_Up0()
        {
            _item_2.PostStateMachineEvent("up_0");
        }

        public void Item_2_Up1()
        {
            _item_2.PostStateMachineEvent("up_1");
        }

        public void Item_2_Anim0()
        {
            _item_2.PostStateMachineEvent("anim_0");
        }

        public void Item_2_Anim1()
        {
            _item_2.PostStateMachineEvent("anim_1");
        }

        public void Item_2_Dis0()
        {
            _item_2.PostStateMachineEvent("dis_0");
        }

        public void Item_2_Dis1()
        {
            _item_2.PostStateMachineEvent("dis_1");
        }

        public void Item_2_Win()
        {
            _item_2.PostStateMachineEvent("win");
        }

        public void Item_3_Up0()
        {
            _item_3.PostStateMachineEvent("up_0");
        }

        public void Item_3_Up1()
        {
            _item_3.PostStateMachineEvent("up_1");
        }

        public void Item_3_Anim0()
        {
            _item_3.PostStateMachineEvent("anim_0");
        }

        public void Item_3_Anim1()
        {
            _item_3.PostStateMachineEvent("anim_1");
        }

        public void Item_3_Dis0()
        {
            _item_3.PostStateMachineEvent("dis_0");
        }

        public void Item_3_Dis1()
        {
            _item_3.PostStateMachineEvent("dis_1");
        }

        public void Item_3_Win()
        {
            _item_3.PostStateMachineEvent("win");
        }

        public void Item_4_Up0()
        {
            _item_4.PostStateMachineEvent("up_0");
        }

        public void Item_4_Up1()
        {
            _item_4.PostStateMachineEvent("up_1");
        }

        public void Item_4_Anim0()
        {
            _item_4.PostStateMachineEvent("anim_0");
        }

        public void Item_4_Anim1()
        {
            _item_4.PostStateMachineEvent("anim_1");
        }

        public void Item_4_Dis0()
        {
            _item_4.PostStateMachineEvent("dis_0");
        }

        public void Item_4_Dis1()
        {
            _item_4.PostStateMachineEvent("dis_1");
        }

        public void Item_4_Win()
        {
            _item_4.PostStateMachineEvent("win");
        }

        public void Item_5_Up0()
        {
            _item_5.PostStateMachineEvent("up_0");
        }

        public void Item_5_Up1()
        {
            _item_5.PostStateMachineEvent("up_1");
        }

        public void Item_5_Anim0()
        {
            _item_5.PostStateMachineEvent("anim_0");
        }

        public void Item_5_Anim1()
        {
            _item_5.PostStateMachineEvent("anim_1");
        }

        public void Item_5_Dis0()
        {
            _item_5.PostStateMachineEvent("dis_0");
        }

        public void Item_5_Dis1()
        {
            _item_5.PostStateMachineEvent("dis_1");
        }

        public void Item_5_Win()
        {
            _item_5.PostStateMachineEvent("win");
        }

        /// <summary>
        /// The info button gets "up" and "dis" events here. The confirmation flow above changes it
        /// through `DisableInfoButton` and `EnableInfoButton` inside the series instead.
        /// </summary>
        public void Btn_info_Up()
        {
            _btn_info.PostStateMachineEvent("up");
        }

        public void Btn_info_Dis()
        {
            _btn_info.PostStateMachineEvent("dis");
        }

        /// <summary>
        /// These post the same names ("static", "play") that the confirmation and close series
        /// apply to "title" through `ChangeState`, but directly, outside any sequence.
        /// </summary>
        public void Title_Default()
        {
            _title.PostStateMachineEvent("default");
        }

        public void Title_Play()
        {
            _title.PostStateMachineEvent("play");
        }

        public void Title_Static()
        {
            _title.PostStateMachineEvent("static");
        }

        /// <summary>
        /// Points 0_1_1 through 0_1_11 each get default, play, static and hide events, one method
        /// per event.
        /// </summary>
        public void Point_0_1_1_Default()
        {
            _point_0_1_1.PostStateMachineEvent("default");
        }

        public void Point_0_1_1_Play()
        {
            _point_0_1_1.PostStateMachineEvent("play");
        }

        public void Point_0_1_1_Static()
        {
            _point_0_1_1.PostStateMachineEvent("static");
        }

        public void Point_0_1_1_Hide()
        {
            _point_0_1_1.PostStateMachineEvent("hide");
        }

        public void Point_0_1_2_Default()
        {
            _point_0_1_2.PostStateMachineEvent("default");
        }

        public void Point_0_1_2_Play()
        {
            _point_0_1_2.PostStateMachineEvent("play");
        }

        public void Point_0_1_2_Static()
        {
            _point_0_1_2.PostStateMachineEvent("static");
        }

        public void Point_0_1_2_Hide()
        {
            _point_0_1_2.PostStateMachineEvent("hide");
        }

        public void Point_0_1_3_Default()
        {
            _point_0_1_3.PostStateMachineEvent("default");
        }

        public void Point_0_1_3_Play()
        {
            _point_0_1_3.PostStateMachineEvent("play");
        }

        public void Point_0_1_3_Static()
        {
            _point_0_1_3.PostStateMachineEvent("static");
        }

        public void Point_0_1_3_Hide()
        {
            _point_0_1_3.PostStateMachineEvent("hide");
        }

        public void Point_0_1_4_Default()
        {
            _point_0_1_4.PostStateMachineEvent("default");
        }

        public void Point_0_1_4_Play()
        {
            _point_0_1_4.PostStateMachineEvent("play");
        }

        public void Point_0_1_4_Static()
        {
            _point_0_1_4.PostStateMachineEvent("static");
        }

        public void Point_0_1_4_Hide()
        {
            _point_0_1_4.PostStateMachineEvent("hide");
        }

        public void Point_0_1_5_Default()
        {
            _point_0_1_5.PostStateMachineEvent("default");
        }

        public void Point_0_1_5_Play()
        {
            _point_0_1_5.PostStateMachineEvent("play");
        }

        public void Point_0_1_5_Static()
        {
            _point_0_1_5.PostStateMachineEvent("static");
        }

        public void Point_0_1_5_Hide()
        {
            _point_0_1_5.PostStateMachineEvent("hide");
        }

        public void Point_0_1_6_Default()
        {
            _point_0_1_6.PostStateMachineEvent("default");
        }

        public void Point_0_1_6_Play()
        {
            _point_0_1_6.PostStateMachineEvent("play");
        }

        public void Point_0_1_6_Static()
        {
            _point_0_1_6.PostStateMachineEvent("static");
        }

        public void Point_0_1_6_Hide()
        {
            _point_0_1_6.PostStateMachineEvent("hide");
        }

        public void Point_0_1_7_Default()
        {
            _point_0_1_7.PostStateMachineEvent("default");
        }

        public void Point_0_1_7_Play()
        {
            _point_0_1_7.PostStateMachineEvent("play");
        }

        public void Point_0_1_7_Static()
        {
            _point_0_1_7.PostStateMachineEvent("static");
        }

        public void Point_0_1_7_Hide()
        {
            _point_0_1_7.PostStateMachineEvent("hide");
        }

        public void Point_0_1_8_Default()
        {
            _point_0_1_8.PostStateMachineEvent("default");
        }

        public void Point_0_1_8_Play()
        {
            _point_0_1_8.PostStateMachineEvent("play");
        }

        public void Point_0_1_8_Static()
        {
            _point_0_1_8.PostStateMachineEvent("static");
        }

        public void Point_0_1_8_Hide()
        {
            _point_0_1_8.PostStateMachineEvent("hide");
        }

        public void Point_0_1_9_Default()
        {
            _point_0_1_9.PostStateMachineEvent("default");
        }

        public void Point_0_1_9_Play()
        {
            _point_0_1_9.PostStateMachineEvent("play");
        }

        public void Point_0_1_9_Static()
        {
            _point_0_1_9.PostStateMachineEvent("static");
        }

        public void Point_0_1_9_Hide()
        {
            _point_0_1_9.PostStateMachineEvent("hide");
        }

        public void Point_0_1_10_Default()
        {
            _point_0_1_10.PostStateMachineEvent("default");
        }

        public void Point_0_1_10_Play()
        {
            _point_0_1_10.PostStateMachineEvent("play");
        }

        public void Point_0_1_10_Static()
        {
            _point_0_1_10.PostStateMachineEvent("static");
        }

        public void Point_0_1_10_Hide()
        {
            _point_0_1_10.PostStateMachineEvent("hide");
        }

        public void Point_0_1_11_Default()
        {
            _point_0_1_11.PostStateMachineEvent("default");
        }

        public void Point_0_1_11_Play()
        {
            _point_0_1_11.PostStateMachineEvent("play");
        }

        public void Point_0_1_11_Static()
        {
            _point_0_1_11.PostStateMachineEvent("static");
        }

        public void Point_0_1_11_Hide()
        {
            _point_0_1_11.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The 0_5 points are listed from 5 downward, with the same four-event pattern as the 0_1
        /// points.
        /// </summary>
        public void Point_0_5_5_Default()
        {
            _point_0_5_5.PostStateMachineEvent("default");
        }

        public void Point_0_5_5_Play()
        {
            _point_0_5_5.PostStateMachineEvent("play");
        }

        public void Point_0_5_5_Static()
        {
            _point_0_5_5.PostStateMachineEvent("static");
        }

        public void Point_0_5_5_Hide()
        {
            _point_0_5_5.PostStateMachineEvent("hide");
        }

        public void Point_0_5_4_Default()
        {
            _point_0_5_4.PostStateMachineEvent("default");
        }

        public void Point_0_5_4_Play()
        {
            _point_0_5_4.PostStateMachineEvent("play");
        }

        public void Point_0_5_4_Static()
        {
            _point_0_5_4.PostStateMachineEvent("static");
        }

        public void Point_0_5_4_Hide()
        {
            _point_0_5_4.PostStateMachineEvent("hide");
        }

        public void Point_0_5_3_Default()
        {
            _point_0_5_3.PostStateMachineEvent("default");
        }

        public void Point_0_5_3_Play()
        {
            _point_0_5_3.PostStateMachineEvent("play");
        }

        public void Point_0_5_3_Static()
        {
            _point_0_5_3.PostStateMachineEvent("static");
        }

        public void Point_0_5_3_Hide()
        {
            _point_0_5_3.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Point 0_5_2 gets the default, play and static events in the same pattern.
        /// </summary>
        public void Point_0_5_2_Default()
        {
            _point_0_5_2.PostStateMachineEvent("default");
        }

        public void Point_0_5_2_Play()
        {
            _point_0_5_2.PostStateMachineEvent("play");
        }

        public void Point_0_5_2_Static()
        {
            _point_0_5_2.PostStateMachineEvent("static");
        }
    }
}
