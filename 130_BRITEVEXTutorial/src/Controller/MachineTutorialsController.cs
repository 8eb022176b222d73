/*
 * Holds back requests to show a challenges tutorial until the slot machine reports that it is
 * ready. On initialization it subscribes to ShowChallengesTutorial and SlotReady. A request that
 * arrives before SlotReady is stored as a deferred action; SlotReady sets a flag, runs every
 * stored action once and clears the list. The flag is never reset, so requests after the first
 * SlotReady run at once. Both subscriptions are disposed with the controller.
 */
using System;
using System.Collections.Generic;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using EventBus;
using BRITEVEX.EventBusExtensions.Params;
using Monosyne.Ext;
using BRITEVEX.Shared.EventBus.Events.Tutorial;

namespace BRITEVEX.Tutorial.Controller
{
    public class MachineTutorialsController : ControllerBase
    {
        public delegate void ShowTutorialAction();

        private readonly ICommandFactory _commandFactory;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        /// <summary>
        /// Show requests that arrived before the slot was ready, kept in arrival order.
        /// </summary>
        private readonly List<ShowTutorialAction> _showTutorialActionsCache;
        /// <summary>
        /// Two slots, filled by OnInitialize: index 0 for the show-tutorial subscription and index
        /// 1 for SlotReady.
        /// </summary>
        private readonly IDisposable[] _subscriptions;
        /// <summary>
        /// Set on the first SlotReady and never cleared afterwards.
        /// </summary>
        private bool _isSlotReady;

        public MachineTutorialsController(ICommandFactory commandFactory, IEventBusSubscriber eventBusSubscriber)
        {
            _commandFactory = commandFactory;
            _eventBusSubscriber = eventBusSubscriber;
            _showTutorialActionsCache = new List<ShowTutorialAction>();
            _subscriptions = new IDisposable[2];
        }

        protected override void OnInitialize()
        {
            _subscriptions[0] = _eventBusSubscriber.Subscribe<ShowTutorialData>("BRITEVEX.Tutorial",
                                                                                "ShowChallengesTutorial",
                                                                                AddTutorial);
            _subscriptions[1] = _eventBusSubscriber.Subscribe<int>("BRITEVEX.Machines:SlotActivities",
                                                                   "SlotReady",
                                                                   ShowTutorialWhenSlotReady);
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
        }

        private void ShowTutorialWhenSlotReady(int id)
        {
            // The slot id is not inspected; any SlotReady event opens the gate.
            _isSlotReady = true;
            foreach (var showTutorialAction in _showTutorialActionsCache)
            {
                showTutorialAction();
            }

            // Clearing after the loop means each stored request is shown only once, even if
            // SlotReady fires again.
            _showTutorialActionsCache.Clear();
        }

        private void AddTutorial(ShowTutorialData showTutorialData)
        {
            if (_isSlotReady)
            {
                Execute(showTutorialData);
            }
            else
            {
                // The lambda captures this request's data, so each stored action shows its own
                // tutorial.
                _showTutorialActionsCache.Add(() => Execute(showTutorialData));
            }
        }

        /// <summary>
        /// Hands the tutorial type, controller and view container to the show-tutorial command.
        /// </summary>
        private void Execute(ShowTutorialData showTutorialData)
        {
            _commandFactory.Get<Api.Command.IShowTutorialCommand>()
                .Execute(showTutorialData.TutorialType, showTutorialData.Controller, showTutorialData.ViewContainer);
        }
    }
}
