/*
 * Keeps at most one RouletteBonusViewController as a child and listens on the event bus to manage
 * it. A create request from either of two topics replaces any existing child with a new one built
 * in this controller's view context. A dispose request or a slot-disposed event removes the child
 * and clears the reference. The reference field is the only state shared by these handlers.
 */
using System;
using System.Collections.Generic;
using Autofac;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.RouletteBonusView.Controller
{
    public class RouletteBonusViewRootController : ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IOverlayFactory _overlayFactory;

        private RouletteBonusViewController _rouletteBonusViewController;
        /// <summary>
        /// Filled in OnInitialize and disposed as a whole in OnDispose.
        /// </summary>
        private readonly List<IDisposable> Subscriptions = new List<IDisposable>();

        public RouletteBonusViewRootController(IControllerFactory controllerFactory, IEventBusSubscriber eventBusSubscriber,
            IObservableViewContext observableViewContext, IOverlayFactory overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _eventBusSubscriber = eventBusSubscriber;
            _observableViewContext = observableViewContext;
            _overlayFactory = overlayFactory;
        }

        protected override void OnInitialize()
        {
            Subscriptions.Add(_eventBusSubscriber
                .SubscribeSimple("BRITEVEX.Machines.Slots.CasinoBonus.BonusComponent", "CreateRouletteViewController", CreateRouletteViewController));
            
            Subscriptions.Add(_eventBusSubscriber
                .SubscribeSimple("BRITEVEX.CasinoBonusBL", "CreateRouletteViewController", CreateRouletteViewController));
            
            Subscriptions.Add(_eventBusSubscriber
                .SubscribeSimple("BRITEVEX.Machines.Slots.CasinoBonus.BonusComponent", "DisposeRouletteViewController", DisposeRouletteViewController));
            
            Subscriptions.Add(_eventBusSubscriber
                .SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", OnSlotDisposed));
        }

        /// <summary>
        /// Same removal as DisposeRouletteViewController. The child controller also listens for
        /// SlotDisposed itself, and receives the event if it has not yet been removed.
        /// </summary>
        private void OnSlotDisposed()
        {
            if (_rouletteBonusViewController != null)
            {
                RemoveController(_rouletteBonusViewController);
            }

            _rouletteBonusViewController = null;
        }

        private void DisposeRouletteViewController()
        {
            if (_rouletteBonusViewController != null)
            {
                RemoveController(_rouletteBonusViewController);
            }

            _rouletteBonusViewController = null;
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            Subscriptions.DisposeAll();
            Subscriptions.Clear();
        }

        /// <summary>
        /// Removing the old child before building the new one keeps a single instance. Repeated
        /// create events therefore restart the controller instead of stacking children.
        /// </summary>
        private void CreateRouletteViewController()
        {
            if (_rouletteBonusViewController != null)
            {
                RemoveController(_rouletteBonusViewController);
            }

            _rouletteBonusViewController = null;

            _rouletteBonusViewController = _controllerFactory
                .CreateEx<RouletteBonusViewController>()
                .WithContext(ViewContext)
                .Build();

            AddController(_rouletteBonusViewController);
        }
    }
}
