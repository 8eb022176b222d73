/*
 * Owns at most one main snakes controller. A board-state-on-join event replaces any existing one
 * with a new controller built from that board, and closing the social lift removes it. Both
 * subscriptions are made on start and disposed on dispose.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Monosyne.Ext;
using EventBus;
using EventBus.Extensions;
using EventBus.Serializable;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.SlotSnakes.Contracts;

namespace BRITEVEX.SlotSnakes.Controllers
{
    public class SlotSnakeModuleRootController : ControllerBase
    {
        [NotNull, ItemNotNull] private readonly List<IDisposable> _busTokens = new List<IDisposable>();
        [NotNull] private readonly IEventBusSubscriber _eventBusSubscriber;
        [NotNull] private readonly ControllerFactory _controllerFactory;

        [CanBeNull] private SlotSnakeMainController _slotSnakeMainController;

        public SlotSnakeModuleRootController(
            [NotNull] IEventBusSubscriber eventBusSubscriber,
            [NotNull] ControllerFactory controllerFactory)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _controllerFactory = controllerFactory;
        }

        protected override void OnStart()
        {
            // The injected subscriber is cast to the deserializable interface. An instance that
            // does not implement it makes this cast throw on start.
            _busTokens.Add(((IEventBusDeserializableSubscriber)_eventBusSubscriber).SubscribeDeserializableData<SlotSnakeBoardData>("BRITEVEX.SlotSnakes", "SlotSnakeBoardStateOnJoinUpdated", AddSlotSnakeMainController));
            _busTokens.Add(_eventBusSubscriber.SubscribeSimple("BRITEVEX.SocialLift", "SocialLiftClosed", RemoveMainController));
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Only the subscriptions are released here; the main controller field is left as it is.
        /// </summary>
        protected override void OnDispose()
        {
            _busTokens.DisposeAll();
        }

        private void AddSlotSnakeMainController(SlotSnakeBoardData data)
        {
            // Removing first keeps a single main controller when join events repeat, each one
            // starting from the newest board.
            RemoveMainController();

            var parameters = new SlotSnakeMainControllerParameters
            {
                SlotSnakeBoardData = data
            };

            _slotSnakeMainController = _controllerFactory.CreateEx<SlotSnakeMainController>(parameters)
                .WithContext(ViewContext)
                .Build();

            AddController(_slotSnakeMainController);
        }

        /// <summary>
        /// Does nothing when no controller exists, so it serves both the close event and the
        /// replacement step before creation.
        /// </summary>
        private void RemoveMainController()
        {
            if (_slotSnakeMainController != null)
            {
                RemoveController(_slotSnakeMainController);
                _slotSnakeMainController = null;
            }
        }
    }
}
