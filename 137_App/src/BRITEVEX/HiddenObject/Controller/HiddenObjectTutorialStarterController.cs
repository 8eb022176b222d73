/*
 * Runs the hidden-object tutorial over the game screen if the tutorial service says it is
 * available, and completes with false at once if not. After loading the round model, it adds a
 * node highlighter child controller on the same view. It forwards the view's item and hint taps to
 * the bus and subscribes to the tutorial's step messages, whose int payloads are indexes into the
 * round's items to find. Only then is the tutorial shown in the view's placeholder. OnStop undoes
 * the view handlers and the bus subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.HiddenObject.Common;
using BRITEVEX.HiddenObject.Model;
using BRITEVEX.HiddenObject.Service;
using BRITEVEX.HiddenObject.UI;
using BRITEVEX.Tutorial.Api.Command;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.HiddenObject.Controller
{
    /// <summary>
    /// Plays the hidden-object tutorial ("HiddenObject") on the game screen (its canvas) once it is available: the
    /// screen's nodes are highlighted step by step, the tutorial's steps are answered on "SM.HiddenObjects" (locking
    /// the touch area, hinting and shaking an item, the items it has the player find) and the player's taps are told
    /// to it. The result is true when the tutorial was played; the items found in it stand in the round's model.
    /// </summary>
    public class HiddenObjectTutorialStarterController : UIControllerWithResultBase<bool>
    {
        private const string TutorialType = "HiddenObject";
        private const string Topic = "SM.HiddenObjects";

        private readonly IIsTutorialAvailableCommand _isTutorialAvailableCommand;
        private readonly IEventBusService _busService;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IControllerFactory _controllerFactory;
        private readonly IHiddenObjectService _hiddenObjectService;
        private readonly List<IDisposable> _tokens = new List<IDisposable>();

        private HiddenObjectGameScreenView _view;
        private HiddenObjectRoundModel _roundModel;

        public HiddenObjectTutorialStarterController(UIFactory uiFactory, IOverlayFactory overlayFactory,
            IIsTutorialAvailableCommand isTutorialAvailableCommand, IEventBusService busService,
            GenericCommandProxy commandProxy, IControllerFactory controllerFactory, IHiddenObjectService hiddenObjectService)
            : base(uiFactory, overlayFactory)
        {
            _isTutorialAvailableCommand = isTutorialAvailableCommand;
            _busService = busService;
            _commandProxy = commandProxy;
            _controllerFactory = controllerFactory;
            _hiddenObjectService = hiddenObjectService;
        }

        /// <summary>
        /// As async void this method is not awaited by its caller, so each await is followed by a
        /// liveness check; nothing is wired or completed once the controller has stopped.
        /// </summary>
        protected override async void OnStart()
        {
            if (!_isTutorialAvailableCommand.Execute(TutorialType))
            {
                Complete(false);
                return;
            }

            // Canvas must be a HiddenObjectGameScreenView, or this cast throws.
            _view = (HiddenObjectGameScreenView)Canvas;
            _roundModel = await _hiddenObjectService.GetRoundModel();
            // If the controller stopped while the round loaded, OnStop has already run with _view
            // set; removing handlers that were never added does nothing, so no handler is left
            // attached.
            if (!IsControllerAlive)
                return;

            AddController(_controllerFactory.CreateEx<HiddenObjectTutorialNodeHighlighter>().WithCanvas(_view).Build());
            _view.OnItemFound += TellItemClicked;
            _view.OnHintClicked += TellHintClicked;
            // Every step subscription exists before ShowTutorial is awaited, so steps sent while
            // the tutorial runs reach the view.
            _tokens.Add(_busService.Subscribe<bool>(Topic, "TouchAreaLocked", _view.ChangeTouchAreaVisibility));
            // Example: HighlightHintItem with payload 2 highlights the third entry returned by
            // GetItemsToFind, looked up by its Id.
            _tokens.Add(_busService.Subscribe<int>(Topic, "HighlightHintItem", index => _view.HighlightHintItem(ItemAt(index))));
            _tokens.Add(_busService.Subscribe<int>(Topic, "ShowHintToItem", index => _view.ShowHint(ItemAt(index))));
            _tokens.Add(_busService.Subscribe<int>(Topic, "ShakeItem", index => _view.GetItem(ItemAt(index)).Shake()));
            _tokens.Add(_busService.Subscribe<int>(Topic, "SubmitFoundItemInTutorial", SubmitFoundItem));

            await _commandProxy.Execute("BRITEVEX.Tutorial", "ShowTutorial", new ShowTutorialParams(TutorialType, ViewContext, _view.TutorialPlaceHolder));
            // Result may already be completed by the time ShowTutorial returns; Complete is called
            // only when it is not and the controller is still alive.
            if (IsControllerAlive && !Result.IsCompleted)
                Complete(true);
        }

        private string ItemAt(int index) => _roundModel.GetItemsToFind()[index].Id;

        /// <summary>
        /// Marks the item as found for the tutorial first, and then as a regular find in the round
        /// model.
        /// </summary>
        private void SubmitFoundItem(int index)
        {
            var id = ItemAt(index);
            _roundModel.SubmitFoundInTutorial(id);
            _roundModel.SubmitItemFound(id);
        }

        private void TellItemClicked(string itemId) => _busService.PublishSimple(Topic, "OnItemClicked");

        private void TellHintClicked() => _busService.PublishSimple(Topic, "OnHintClicked");

        /// <summary>
        /// _view stays null when the tutorial was unavailable, so in that case only the token list
        /// is released.
        /// </summary>
        protected override void OnStop()
        {
            if (_view != null)
            {
                _view.OnItemFound -= TellItemClicked;
                _view.OnHintClicked -= TellHintClicked;
            }

            _tokens.DisposeAll();
            _tokens.Clear();
        }
    }
}
