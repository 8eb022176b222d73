/*
 * Routes a mini-game launch to a flow. It first looks up the view context named in the parameters
 * and stops if that context is missing or no longer alive. Depending on the play mode, it then
 * runs the normal flow, the restoring flow, or restoring followed by normal. Each flow runs as a
 * child presenter whose container receives the view context and a payment page controller
 * registration. The router completes after the chosen flow ends, whether it succeeds or fails.
 */
using SF.Common;
using Autofac;
using Monosyne;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.Api.Parameters;
using BRITEVEX.ElevatorMiniGame.Flow.Normal.Presenter;
using BRITEVEX.ElevatorMiniGame.Flow.Restoring.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.PaymentPage.Controller;
using BRITEVEX.Viper;
using System;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.Root.Router
{
    public class ElevatorMiniGameRootRouter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ElevatorMiniGameRootRouter));

        private readonly ElevatorMiniGamePlayParameters _parameters;
        private readonly IViewContextProvider _viewContextProvider;
        private readonly IControllerFactory _controllerFactory;
        /// <summary>
        /// Set in OnInitialize and read later by the child container registrations, so it must be
        /// assigned before any flow starts.
        /// </summary>
        private IViewContext _viewContext;

        public ElevatorMiniGameRootRouter(ElevatorMiniGamePlayParameters parameters, IViewContextProvider viewContextProvider, IControllerFactory controllerFactory)
        {
            _parameters = parameters;
            _viewContextProvider = viewContextProvider;
            _controllerFactory = controllerFactory;
        }

        protected override Task OnInitialize()
        {
            _viewContext = LoadViewContext(_parameters.ViewContextId);
            // A missing or dead context ends the router immediately with no flow run;
            // LoadViewContext has already logged why.
            if (_viewContext == null)
            {
                Complete();
                return Task.FromResult(Monosyne.Unit.Nothing);
            }

            // Flow exceptions are logged and swallowed here so Complete still runs after either
            // success or failure.
            PlayByFlow(_parameters.MiniGameContext)
                    .Catch(ex => { Log.Error($"Mini-game flow failed: {ex}"); }, Unit.Nothing, DisposeToken)
                        .Then(Complete, DisposeToken);

            return Task.FromResult(Monosyne.Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        private Task<Unit> PlayByFlow(ElevatorMiniGameContext miniGameContext)
        {
            switch (miniGameContext.PlayMode)
            {
                case ElevatorMiniGamePlayMode.Play:
                    return Play(miniGameContext);

                // GoToPickState and the recovery after login share the restoring flow with Restore.
                case ElevatorMiniGamePlayMode.GoToPickState:
                case ElevatorMiniGamePlayMode.Recovery:
                case ElevatorMiniGamePlayMode.Restore:
                    return Restore(miniGameContext);

                // Restore and play run in sequence: Play starts only after the restoring presenter
                // completes.
                case ElevatorMiniGamePlayMode.RestoreAndPlay:
                    return Restore(miniGameContext)
                        .Then(x => Play(miniGameContext), DisposeToken);

                // Unknown modes log a warning and return a completed task, so the router still
                // completes.
                default:
                    Log.Warn($"{miniGameContext.PlayMode} does not supported.");
                    return Task.FromResult(Monosyne.Unit.Nothing);
            }
        }

        private async Task<Unit> Play(ElevatorMiniGameContext miniGameContext)
        {
            // Awaiting Observe makes this task finish when the child flow presenter completes.
            await AddChild<ElevatorMiniGameNormalFlowPresenter, ElevatorMiniGameContext>(miniGameContext, AdditionalConfiguration).Observe();
            return Unit.Nothing;
        }

        private async Task<Unit> Restore(ElevatorMiniGameContext miniGameContext)
        {
            await AddChild<ElevatorMiniGameRestoringFlowPresenter, ElevatorMiniGameContext>(miniGameContext, AdditionalConfiguration).Observe();
            return Unit.Nothing;
        }

        /// <summary>
        /// The return value of TryGet is ignored; a null out value is what marks the context as
        /// missing.
        /// </summary>
        private IViewContext LoadViewContext(string viewContextId)
        {
            _viewContextProvider.TryGet(viewContextId, out IViewContext viewContext);
            if (viewContext == null)
            {
                Log.Error("Missing ViewContext!");
                return null;
            }

            if (!viewContext.IsAlive)
            {
                Log.Error("ViewContext is dead!");
                return null;
            }
            return viewContext;
        }

        private void AdditionalConfiguration(ContainerBuilder builder)
        {
            ViewContextConfiguration(builder);
            PaymentPageConfiguration(builder);
        }

        private void ViewContextConfiguration(ContainerBuilder builder)
        {
            // Registered as externally owned, so disposing the child container does not dispose
            // the shared view context.
            builder
                .RegisterInstance(_viewContext)
                .As<IViewContext>()
                .ExternallyOwned();
        }

        private void PaymentPageConfiguration(ContainerBuilder builder)
        {
            // Registered with a delegate, so under Autofac's default per-dependency lifetime each
            // resolution builds and starts a new controller with its own child view context,
            // reading _viewContext at that moment.
            builder.Register(c => BuildPaymentPageController(_controllerFactory, _viewContext));
        }

        private ElevatorPaymentPageController BuildPaymentPageController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The controller gets a child of the router's view context and is started before it is
            // handed to the container.
            var linkedContext = viewContext.CreateChild(default(System.Threading.CancellationToken));

            var controller = controllerFactory
                .CreateEx<ElevatorPaymentPageController>()
                .WithContext(linkedContext)
                .Build();
            controller.Start();
            return controller;
        }
    }
}
