/*
 * Runs the interaction flow of the location-selection popup: tooltips, the back button, picking a
 * selectable location, the yes/no confirmation and the final path animation. It also holds
 * one-line methods that post state-machine events to map, button, way and point widgets. Each
 * visual step is built as a series with AnimationBuilder over the shared _container and played in
 * a temporary channel of _animationPlayer. An item click stores _selectedPath and shows the
 * confirmation. "No" clears it and re-arms the item buttons, while "yes" builds _popupResult and
 * ends in PathSelected. Handlers are attached and detached in pairs along this flow, and Dispose
 * detaches any that may still be attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Atomic;
using Monosyne.Actions.Instant;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Formatters;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Content;
using Newtonsoft.Json;
using BRITEVEX.AnimationBuilder.Contracts.ActionBuilders;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.MyDearPuppyMap.UI.Typesafe.LucyCasino;
using BRITEVEX.MyDearPuppyMap.UI.View.Common;
using BRITEVEX.ProgressMap.Dto;
using BRITEVEX.ProgressMap.Dto.UiModels;
using BRITEVEX.ProgressMap.UI;

namespace BRITEVEX.MyDearPuppyMap.UI.View.LucyCasino
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public partial class LucyCasinoMapSelectionPopup : PopupV3<bool>, IAnimationPlayerLogger, IMapSelectionPopup
    {
        /// <summary>
        /// Tears down in a fixed order: the animation player first, so no queued series can fire a
        /// FuncIntervalAction that re-subscribes a handler after the detaching below. Then every
        /// handler this flow may have attached is detached, and finally the base popup is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _animationPlayer.Dispose();

            // Detaching a handler that is not attached leaves the event unchanged, so these lines
            // hold whether or not the matching Show or Subscribe step ever ran.
            _btn_jpTouch.TouchEvent -= HideJackpotTooltip;
            _btn_touch.TouchEvent -= HideTooltips;
            _btn_backToGame.Clicked -= BackButtonClicked;

            _btn_info.Clicked -= ShowTooltips;
            
            _btn_no.Clicked -= CloseAndSubscribe;
            _btn_yes.Clicked -= CloseAndSelect;

            // The filters are removed on hide, so they are checked first and only removed if a
            // tooltip was still open at disposal.
            if (_tooltips.EventFilters.Contains(_hideTooltips))
                _tooltips.EventFilters.Remove(_hideTooltips);
            if (_tooltip_jackPot.EventFilters.Contains(_hideJackpotTooltip))
                _tooltip_jackPot.EventFilters.Remove(_hideJackpotTooltip);

            // Uses the map filled by the last SubscribeItemButtons call; entries are never
            // cleared, so buttons already detached by ProcessItemClicked are simply detached
            // again.
            UnsubscribeItemButtons();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The empty override replaces the base back-button handling. In this popup the system back
        /// action does nothing, and only _btn_backToGame can close it.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        /// <summary>
        /// Builds both auto-hide filters. Each one reacts to a "staticFinished" event on its
        /// tooltip widget, so a tooltip hides itself once its static state has played out. This
        /// must run before any Show or Dispose call, because those add, remove or test these exact
        /// instances.
        /// </summary>
        private void InitEvents()
        {
            _hideJackpotTooltip = new EventFilterByEventName("staticFinished", () => HideJackpotTooltip());

            _hideTooltips = new EventFilterByEventName("staticFinished", () => HideTooltips());
        }

        #region Tooltips

        /// <summary>
        /// Marks the jackpot tooltip as open, then arms two ways to close it: a touch on
        /// _btn_jpTouch, or the widget's "staticFinished" event through the filter. It then plays
        /// the "show" state.
        /// </summary>
        private void ShowJackpotTooltip()
        {
            _jackpotTooltipAreShowing = true;
            
            _btn_jpTouch.TouchEvent += HideJackpotTooltip;
            _tooltip_jackPot.EventFilters.Add(_hideJackpotTooltip);
            
            var builder = AnimationBuilder.CreateSeries(_container);
            builder.State.ChangeState("tooltip_jackPot", "show");
            _animationPlayer.PlayInTemporaryChannel(builder.Build());
        }

        /// <summary>
        /// The optional parameters give this method the touch-event handler shape, and also let
        /// animation steps call it with no arguments. The _jackpotTooltipAreShowing guard makes
        /// repeat calls harmless. For example, a touch followed by the filter's "staticFinished"
        /// runs the hide animation and the detaching once; the second call returns without effect.
        /// </summary>
        private void HideJackpotTooltip(WidgetNode widgetNode = null, AbstractTouchEvent abstractTouchEvent = null)
        {
            if (_jackpotTooltipAreShowing)
            {
                _jackpotTooltipAreShowing = false;
                
                _btn_jpTouch.TouchEvent -= HideJackpotTooltip;
                _tooltip_jackPot.EventFilters.Remove(_hideJackpotTooltip);
                
                var builder = AnimationBuilder.CreateSeries(_container);
                builder.State.ChangeState("tooltip_jackPot", "hide");
                _animationPlayer.PlayInTemporaryChannel(builder.Build());
            }
        }

        /// <summary>
        /// Unlike the jackpot tooltip, this method detaches itself from _btn_info. A second info
        /// click while the tooltips are open therefore cannot add the filter twice or restart the
        /// show animation.
        /// </summary>
        private void ShowTooltips()
        {
            _tooltipsAreShowing = true;
            
            _tooltips.EventFilters.Add(_hideTooltips);
            _btn_touch.TouchEvent += HideTooltips;
            _btn_info.Clicked -= ShowTooltips;
            
            var builder = AnimationBuilder.CreateSeries(_container);
            builder.State.ChangeState("tooltips", "show");
            _animationPlayer.PlayInTemporaryChannel(builder.Build());
        }

        /// <summary>
        /// Same guard pattern as HideJackpotTooltip. The info button is re-armed only by the
        /// series, after WaitState reports that "hide" has finished. This means ShowTooltips cannot
        /// run again during the hide animation.
        /// </summary>
        private void HideTooltips(WidgetNode widgetNode = null, AbstractTouchEvent abstractTouchEvent = null)
        {
            if (_tooltipsAreShowing)
            {
                _tooltipsAreShowing = false;
                
                _tooltips.EventFilters.Remove(_hideTooltips);
                _btn_touch.TouchEvent -= HideTooltips;

                var builder = AnimationBuilder.CreateSeries(_container);
                builder.State.WaitState("tooltips", "hide").General.Custom(new FuncIntervalAction(() => _btn_info.Clicked += ShowTooltips));
                _animationPlayer.PlayInTemporaryChannel(builder.Build());
            }
        }

        #endregion

        /// <summary>
        /// Returns an action for the caller to embed in its own series, rather than playing it
        /// here. The Clicked subscription is made immediately when this method runs, not when the
        /// returned action plays. When closeButtonEnabled is false, the series is empty and the
        /// button is only marked disabled.
        /// </summary>
        private Monosyne.Actions.Interval.AbstractIntervalAction ActivateBackButton(bool closeButtonEnabled)
        {
            var builder = AnimationBuilder.CreateSeries(_container);
            if (closeButtonEnabled)
            {
                builder.State.ChangeState("btn_backToGame", "up");
                _btn_backToGame.Clicked += BackButtonClicked;
            }
            else
                _btn_backToGame.Disabled = true;
            
            return builder.Build();
        }

        /// <summary>
        /// Detaches itself before starting the hide animation, so further clicks during the
        /// animation cannot call PlayHideAnim again.
        /// </summary>
        private void BackButtonClicked()
        {
            _btn_backToGame.Clicked -= BackButtonClicked;
            PlayHideAnim();
        }

        /// <summary>
        /// Creates the action-factory container that every series in this class uses to resolve
        /// widgets. Object paths come from the configuration's ResourceIdMapping string, and the
        /// only resource provider is a cached "RootScene" provider over _sceneObject.
        /// </summary>
        private IActionFactoryContainer InitContainer()
        {
            var objectPathMapping = ResourceMappingUtils.ParseDictionary(_mapViewConfiguration.ResourceIdMapping);
            var providers = new List<IResourceProvider>
            {
                new ResourceProviderWithCache(new ResourceProvider("RootScene", _sceneObject, false))
            };
            IActionFactoryContainer container
                = new DefaultActionFactoryContainerProvider(null).GetActionFactoryContainer(providers, objectPathMapping);
            return container;
        }

        /// <summary>
        /// Pairs each selectable location's button with its path DTO. The location's type is mapped
        /// to an art number, which gives the widget id. For example, art number 3 gives "item_3". A
        /// type missing from LocationArtNumbers makes the indexer throw KeyNotFoundException. Two
        /// locations sharing one art number resolve to the same button, and Dictionary.Add then
        /// throws ArgumentException.
        /// </summary>
        private Dictionary<ButtonNode, MapItemDto> BuildSelectableItems()
        {
            Dictionary<ButtonNode, MapItemDto> result = new Dictionary<ButtonNode, MapItemDto>();
            foreach (var kvp in _uiModel.SelectableModel.LocationsForSelectPaths)
            {
                var itemArtNumber = _mapViewConfiguration.LocationArtNumbers[kvp.Key.type];
                string itemId = $"item_{itemArtNumber}";
                ButtonNode item = _map.FindById<ButtonNode>(itemId);
                result.Add(item, kvp.Value);
            }

            return result;
        }

        /// <summary>
        /// Detaches every item button first, so a second click cannot store another path or start
        /// another confirmation while this one runs.
        /// </summary>
        private void ProcessItemClicked(MapItemDto selectedPath)
        {
            UnsubscribeItemButtons();
            _selectedPath = selectedPath;
            PlayAnimationConfirmation();
        }

        /// <summary>
        /// The confirmation icon comes from the path's destination, not its source. The path's info
        /// payload is parsed as JSON into a from/to pair, and the "to" location's art number picks
        /// the "process_icons" state. For example, art number 2 gives "item_2".
        /// </summary>
        private void PlayAnimationConfirmation()
        {
            var seriesAnimationBuilder = AnimationBuilder.CreateSeries(_container);
            
            MyDearPuppyMapFromToDto fromTo = JsonConvert.DeserializeObject<MyDearPuppyMapFromToDto>(_selectedPath.info.ToString());
            var itemArtNumber = _mapViewConfiguration.LocationArtNumbers[fromTo.to];
            string itemId = $"item_{itemArtNumber}";

            // The order matters: the info button is disabled before the tooltips are forced
            // closed, so it cannot reopen them. Locations are put in their non-selectable states
            // before the dialog appears. Yes/no are attached before WaitState, so they respond
            // during the show animation, and "static" is set only after "show" completes.
            seriesAnimationBuilder.General
                                  .Custom(LucyCasinoMapSelectionActionSource.DisableInfoButton(_container))
                                  .General.Custom(new FuncIntervalAction(() => HideJackpotTooltip()))
                                  .General.Custom(new FuncIntervalAction(() => HideTooltips()))
                                  .State.ChangeState("title", "static")   
                                  .General.Custom(LucyCasinoMapSelectionActionSource.SetLocationsStates(_container, _uiModel, _mapViewConfiguration, false))
                                  .State.ChangeState("confirmation", "show")
                                  .State.ChangeState("process_icons", itemId)
                                  .General.Custom(new FuncIntervalAction(SubscribeConfirmationClick))
                                  .State.WaitState("confirmation", "show")
                                  .State.ChangeState("confirmation", "static");

            _animationPlayer.PlayInTemporaryChannel(seriesAnimationBuilder.Build());
        }

        /// <summary>
        /// Called from inside the confirmation series; CloseAndSubscribe and CloseAndSelect detach
        /// both handlers again, so only one answer is processed.
        /// </summary>
        private void SubscribeConfirmationClick()
        {
            _btn_no.Clicked += CloseAndSubscribe;
            _btn_yes.Clicked += CloseAndSelect;
        }

        /// <summary>
        /// Handles "no": detaches both answers and clears _selectedPath, then reverses the
        /// confirmation setup. The info button is re-enabled, the dialog hides and resets to
        /// "default", the title plays again and the locations become selectable. Item clicks are
        /// re-armed only as the series' last step, so no location can be picked while this
        /// animation runs.
        /// </summary>
        private void CloseAndSubscribe()
        {
            _btn_no.Clicked -= CloseAndSubscribe;
            _btn_yes.Clicked -= CloseAndSelect;
            _selectedPath = null;

            var builder = AnimationBuilder.CreateSeries(_container);
            builder.General.Custom(LucyCasinoMapSelectionActionSource.EnableInfoButton(_container))
                   .State.WaitState("confirmation", "hide")
                   .State.ChangeState("confirmation", "default")
                   .State.ChangeState("title", "play")
                   .General.Custom(LucyCasinoMapSelectionActionSource.SetLocationsStates(_container, _uiModel, _mapViewConfiguration, true))
                   .General.Custom(new FuncIntervalAction(SubscribeItemButtons));
            _animationPlayer.PlayInTemporaryChannel(builder.Build());
        }

        /// <summary>
        /// Handles "yes": the result is built from the stored path's groupId and type, with the
        /// Progress selection kind. It relies on _selectedPath having been set by
        /// ProcessItemClicked, which happens before these handlers are attached.
        /// </summary>
        private void CloseAndSelect()
        {
            _btn_no.Clicked -= CloseAndSubscribe;
            _btn_yes.Clicked -= CloseAndSelect;

            _popupResult = new MapSelectionPopupResult(MapSelectionType.Progress, _selectedPath.groupId,
                                                       _selectedPath.type, null);

            PlayAnimationOfSelectedPath();
        }

        /// <summary>
        /// Waits for the dialog to hide, resets it, then plays the animation for the chosen path.
        /// PathSelected receives _popupResult only after that animation finishes.
        /// </summary>
        private void PlayAnimationOfSelectedPath()
        {
            var animationBuilder = AnimationBuilder.CreateSeries(_container);
            animationBuilder.State.WaitState("confirmation", "hide")
                            .State.ChangeState("confirmation", "default")
                            .General.Custom(LucyCasinoMapSelectionActionSource.SelectedPathAnimation(_container, _uiModel, _selectedPath, _mapViewConfiguration))
                            .General.Custom(new FuncIntervalAction(() => PathSelected(_popupResult)));
            _animationPlayer.PlayInTemporaryChannel(animationBuilder.Build());
        }

        /// <summary>
        /// A fresh map replaces the old one on each call. Each lambda is stored with its button so
        /// the same delegate instance can be detached later. A new lambda would not match, and
        /// detaching it would leave the handler attached. Each lambda captures its own loop record,
        /// so each button reports its own path.
        /// </summary>
        private void SubscribeItemButtons()
        {
            _buttonsSubscriptions = new Dictionary<ButtonNode, Action>();
            foreach (var record in _selectableItems)
            {
                Action subscription = () => ProcessItemClicked(record.Value);
                _buttonsSubscriptions[record.Key] = subscription;
                record.Key.Clicked += subscription;
            }
        }

        /// <summary>
        /// Detaches the stored delegates but keeps the map. This lets Dispose call it again without
        /// side effects.
        /// </summary>
        private void UnsubscribeItemButtons()
        {
            foreach (var record in _buttonsSubscriptions)
                record.Key.Clicked -= record.Value;
        }
        
        /// <summary>
        /// Each of these public methods posts one named event to the state machine of one widget,
        /// and holds no state of its own.
        /// </summary>
        public void Map_Default()
        { _map.PostStateMachineEvent("default"); }

        public void Map_Show()
        { _map.PostStateMachineEvent("show"); }

        public void Map_Base()
        { _map.PostStateMachineEvent("base"); }

        public void Map_Hide()
        { _map.PostStateMachineEvent("hide"); }


        /// <summary>
        /// Posts "up" or "dis" to the info button's state machine.
        /// </summary>
        public void Btn_info_Up()
        { _btn_info.PostStateMachineEvent("up"); }

        public void Btn_info_Dis()
        { _btn_info.PostStateMachineEvent("dis"); }


        /// <summary>
        /// Each way widget below accepts the same three events: "default", "anim" and "static".
        /// Each method posts exactly one of them to the widget named in its own name.
        /// </summary>
        public void Way_1_2_Default()
        { _way_1_2.PostStateMachineEvent("default"); }

        public void Way_1_2_Anim()
        { _way_1_2.PostStateMachineEvent("anim"); }

        public void Way_1_2_Static()
        { _way_1_2.PostStateMachineEvent("static"); }


        public void Way_2_1_Default()
        { _way_2_1.PostStateMachineEvent("default"); }

        public void Way_2_1_Anim()
        { _way_2_1.PostStateMachineEvent("anim"); }

        public void Way_2_1_Static()
        { _way_2_1.PostStateMachineEvent("static"); }


        public void Way_4_3_Default()
        { _way_4_3.PostStateMachineEvent("default"); }

        public void Way_4_3_Anim()
        { _way_4_3.PostStateMachineEvent("anim"); }

        public void Way_4_3_Static()
        { _way_4_3.PostStateMachineEvent("static"); }


        public void Way_3_4_Default()
        { _way_3_4.PostStateMachineEvent("default"); }

        public void Way_3_4_Anim()
        { _way_3_4.PostStateMachineEvent("anim"); }

        public void Way_3_4_Static()
        { _way_3_4.PostStateMachineEvent("static"); }


        public void Way_1_5_Default()
        { _way_1_5.PostStateMachineEvent("default"); }

        public void Way_1_5_Anim()
        { _way_1_5.PostStateMachineEvent("anim"); }

        public void Way_1_5_Static()
        { _way_1_5.PostStateMachineEvent("static"); }


        public void Way_5_1_Default()
        { _way_5_1.PostStateMachineEvent("default"); }

        public void Way_5_1_Anim()
        { _way_5_1.PostStateMachineEvent("anim"); }

        public void Way_5_1_Static()
        { _way_5_1.PostStateMachineEvent("static"); }


        public void Way_5_4_Default()
        { _way_5_4.PostStateMachineEvent("default"); }

        public void Way_5_4_Anim()
        { _way_5_4.PostStateMachineEvent("anim"); }

        public void Way_5_4_Static()
        { _way_5_4.PostStateMachineEvent("static"); }


        public void Way_4_5_Default()
        { _way_4_5.PostStateMachineEvent("default"); }

        public void Way_4_5_Anim()
        { _way_4_5.PostStateMachineEvent("anim"); }

        public void Way_4_5_Static()
        { _way_4_5.PostStateMachineEvent("static"); }


        /// <summary>
        /// The ways linked to location 0 follow the same three-event pattern as the ways above.
        /// </summary>
        public void Way_0_5_Default()
        { _way_0_5.PostStateMachineEvent("default"); }

        public void Way_0_5_Anim()
        { _way_0_5.PostStateMachineEvent("anim"); }

        public void Way_0_5_Static()
        { _way_0_5.PostStateMachineEvent("static"); }


        public void Way_5_0_Default()
        { _way_5_0.PostStateMachineEvent("default"); }

        public void Way_5_0_Anim()
        { _way_5_0.PostStateMachineEvent("anim"); }

        public void Way_5_0_Static()
        { _way_5_0.PostStateMachineEvent("static"); }


        public void Way_2_0_Default()
        { _way_2_0.PostStateMachineEvent("default"); }

        public void Way_2_0_Anim()
        { _way_2_0.PostStateMachineEvent("anim"); }

        public void Way_2_0_Static()
        { _way_2_0.PostStateMachineEvent("static"); }


        public void Way_0_2_Default()
        { _way_0_2.PostStateMachineEvent("default"); }

        public void Way_0_2_Anim()
        { _way_0_2.PostStateMachineEvent("anim"); }

        public void Way_0_2_Static()
        { _way_0_2.PostStateMachineEvent("static"); }


        public void Way_3_0_Default()
        { _way_3_0.PostStateMachineEvent("default"); }

        public void Way_3_0_Anim()
        { _way_3_0.PostStateMachineEvent("anim"); }

        public void Way_3_0_Static()
        { _way_3_0.PostStateMachineEvent("static"); }


        public void Way_0_3_Default()
        { _way_0_3.PostStateMachineEvent("default"); }

        public void Way_0_3_Anim()
        { _way_0_3.PostStateMachineEvent("anim"); }

        public void Way_0_3_Static()
        { _way_0_3.PostStateMachineEvent("static"); }


        public void Way_2_5_Default()
        { _way_2_5.PostStateMachineEvent("default"); }

        public void Way_2_5_Anim()
        { _way_2_5.PostStateMachineEvent("anim"); }

        public void Way_2_5_Static()
        { _way_2_5.PostStateMachineEvent("static"); }


        public void Way_5_2_Default()
        { _way_5_2.PostStateMachineEvent("default"); }

        public void Way_5_2_Anim()
        { _way_5_2.PostStateMachineEvent("anim"); }

        public void Way_5_2_Static()
        { _way_5_2.PostStateMachineEvent("static"); }


        public void Way_3_5_Default()
        { _way_3_5.PostStateMachineEvent("default"); }

        public void Way_3_5_Anim()
        { _way_3_5.PostStateMachineEvent("anim"); }

        public void Way_3_5_Static()
        { _way_3_5.PostStateMachineEvent("static"); }


        public void Way_5_3_Default()
        { _way_5_3.PostStateMachineEvent("default"); }

        public void Way_5_3_Anim()
        { _way_5_3.PostStateMachineEvent("anim"); }

        public void Way_5_3_Static()
        { _way_5_3.PostStateMachineEvent("static"); }


        public void Way_2_3_Default()
        { _way_2_3.PostStateMachineEvent("default"); }

        public void Way_2_3_Anim()
        { _way_2_3.PostStateMachineEvent("anim"); }

        public void Way_2_3_Static()
        { _way_2_3.PostStateMachineEvent("static"); }


        public void Way_3_2_Default()
        { _way_3_2.PostStateMachineEvent("default"); }

        public void Way_3_2_Anim()
        { _way_3_2.PostStateMachineEvent("anim"); }

        public void Way_3_2_Static()
        { _way_3_2.PostStateMachineEvent("static"); }


        public void Way_0_4_Default()
        { _way_0_4.PostStateMachineEvent("default"); }

        public void Way_0_4_Anim()
        { _way_0_4.PostStateMachineEvent("anim"); }

        public void Way_0_4_Static()
        { _way_0_4.PostStateMachineEvent("static"); }


        public void Way_4_0_Default()
        { _way_4_0.PostStateMachineEvent("default"); }

        public void Way_4_0_Anim()
        { _way_4_0.PostStateMachineEvent("anim"); }

        public void Way_4_0_Static()
        { _way_4_0.PostStateMachineEvent("static"); }


        public void Way_0_1_Default()
        { _way_0_1.PostStateMachineEvent("default"); }

        public void Way_0_1_Anim()
        { _way_0_1.PostStateMachineEvent("anim"); }

        public void Way_0_1_Static()
        { _way_0_1.PostStateMachineEvent("static"); }


        public void Way_1_0_Default()
        { _way_1_0.PostStateMachineEvent("default"); }

        public void Way_1_0_Anim()
        { _way_1_0.PostStateMachineEvent("anim"); }

        public void Way_1_0_Static()
        { _way_1_0.PostStateMachineEvent("static"); }


        /// <summary>
        /// Each point widget accepts four events: "default", "play", "static" and "hide". Each
        /// method posts one of them to the widget in its name.
        /// </summary>
        public void Point_0_1_1_Default()
        { _point_0_1_1.PostStateMachineEvent("default"); }

        public void Point_0_1_1_Play()
        { _point_0_1_1.PostStateMachineEvent("play"); }

        public void Point_0_1_1_Static()
        { _point_0_1_1.PostStateMachineEvent("static"); }

        public void Point_0_1_1_Hide()
        { _point_0_1_1.PostStateMachineEvent("hide"); }


        public void Point_0_1_2_Default()
        { _point_0_1_2.PostStateMachineEvent("default"); }

        public void Point_0_1_2_Play()
        { _point_0_1_2.PostStateMachineEvent("play"); }

        public void Point_0_1_2_Static()
        { _point_0_1_2.PostStateMachineEvent("static"); }

        public void Point_0_1_2_Hide()
        { _point_0_1_2.PostStateMachineEvent("hide"); }


        public void Point_0_1_3_Default()
        { _point_0_1_3.PostStateMachineEvent("default"); }

        public void Point_0_1_3_Play()
        { _point_0_1_3.PostStateMachineEvent("play"); }

        public void Point_0_1_3_Static()
        { _point_0_1_3.PostStateMachineEvent("static"); }

        public void Point_0_1_3_Hide()
        { _point_0_1_3.PostStateMachineEvent("hide"); }


        public void Point_0_1_4_Default()
        { _point_0_1_4.PostStateMachineEvent("default"); }

        public void Point_0_1_4_Play()
        { _point_0_1_4.PostStateMachineEvent("play"); }

        public void Point_0_1_4_Static()
        { _point_0_1_4.PostStateMachineEvent("static"); }

        public void Point_0_1_4_Hide()
        { _point_0_1_4.PostStateMachineEvent("hide"); }


        /// <summary>
        /// Same four-event pattern for the next point widget.
        /// </summary>
        public void Point_0_1_5_Default()
        { _point_0_1_5.PostStateMachineEvent("default"); }

        public void Point_0_1_5_Play()
        { _point_0_1_5.PostStateMachineEvent("play"); }

        public void Point_0_1_5_Static()
        { _point_0_1_5.PostStateMachineEvent("static"); }

        public void Point_0_1_5_Hide()
        { _point_0_1_5.PostStateMachineEvent("hide"); }


        public void Point_0_1_6_Default()
        { _point_0_1_6.PostStateMachineEvent("default"); }

        public void Point_0_1_6_Play()
        { _point_0_1_6.PostStateMachineEvent("play"); }

        public void Point_0_1_6_Static()
        { _point_0_1_6.PostStateMachineEvent("static"); }

        public void Point_0_1_6_Hide()
        { _point_0_1_6.PostStateMachineEvent("hide"); }


        public void Point_0_1_7_Default()
        { _point_0_1_7.PostStateMachineEvent("default"); }

        public void Point_0_1_7_Play()
        { _point_0_1_7.PostStateMachineEvent("play"); }

        public void Point_0_1_7_Static()
        { _point_0_1_7.PostStateMachineEvent("static"); }

        public void Point_0_1_7_Hide()
        { _point_0_1_7.PostStateMachineEvent("hide"); }


        public void Point_0_1_8_Default()
        { _point_0_1_8.PostStateMachineEvent("default"); }

        public void Point_0_1_8_Play()
        { _point_0_1_8.PostStateMachineEvent("play"); }

        public void Point_0_1_8_Static()
        { _point_0_1_8.PostStateMachineEvent("static"); }

        public void Point_0_1_8_Hide()
        { _point_0_1_8.PostStateMachineEvent("hide"); }


        /// <summary>
        /// This last point widget has only "default" and "play" methods in this class; no static or
        /// hide method is defined for it here.
        /// </summary>
        public void Point_0_1_9_Default()
        { _point_0_1_9.PostStateMachineEvent("default"); }

        public void Point_0_1_9_Play()
        { _point_0_1_9.PostStateMachineEvent("play"); }
    }
}
