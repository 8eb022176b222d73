/*
 * Runs the out-of-coins popups for regular machines by picking one balance-check controller from
 * the player's segment features and awaiting it. OutOfCoinsBestValue is checked before
 * OutOfCoinsOnlyPiggy, and the classic controller runs when neither is enabled. Each controller is
 * created with the scope from the flow parameters, receives the parameters' IsDecreaseBet flag as
 * IsOutOfCoinsDecreaseBet, and is hosted in a child view context tied to the parent's stop token.
 */
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Machines.Controllers.Popups;
using BRITEVEX.Machines.UI.Popups.OutOfCoins;
using SF.Common.View;
using global::EventBus.Extensions.Commands;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Machines.PlayOnLowBet.Params;
using BRITEVEX.Machines.PlayOnLowBet.Service;
using BRITEVEX.Payments.API.Contracts.Command;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Machines.PlayOnLowBet.Command
{
    public class RunOutOfCoinsFlowCommand : BaseRunOutOfCoinsFlowCommand
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;
        public RunOutOfCoinsFlowCommand(
            ResponseWithTopic responseWithTopic,
            global::EventBus.IEventBusService busService,
            IFeatureProvider featureProvider,
            IControllerFactory controllerFactory,
            IOverlayFactory overlayFactory,
            ICommandFactory commandFactory,
            IBalanceProvider balanceProvider,
            MachinesEventAggregator machinesEventAggregator,
            IPlayOnLowBetService playOnLowBetService)

            : base(responseWithTopic,
                busService,
                commandFactory,
                balanceProvider,
                machinesEventAggregator,
                playOnLowBetService)
        {
            _featureProvider = featureProvider;
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
        }
        protected override async Task ShowPopups(OutOfCoinsFlowParams parameters)
        {
            Autofac.ILifetimeScope componentContext = parameters.Scope;
            IControllerBase parentController = parameters.ParentController;
            // The flag is copied to a local, so each configuration lambda below captures a plain
            // bool instead of the parameters object.
            bool isDecreaseBet = parameters.IsDecreaseBet;

            // The child view context is disposed once the awaited controller flow finishes or
            // throws, so it spans the whole balance check and no longer.
            using (IViewContext viewContext = parentController.ViewContext.CreateChild(parentController.StopToken))
            {
                // Example: a segment with both OutOfCoinsBestValue and OutOfCoinsOnlyPiggy gets
                // the best-value controller, because the first matching branch is taken.
                if (_featureProvider.IsSegmentIdEnabled(GameFeature.OutOfCoinsBestValue))
                {
                    Log.Info("Best value flow");
                    // The awaited call returns only when the controller's flow ends, so ShowPopups
                    // completes after the balance check rather than when it opens.
                    await parentController.CreateAndAddControllerWithScope<BalanceCheckBestValueController, BalanceCheckResult>(
                        _controllerFactory,
                        _overlayFactory,
                        componentContext,
                        c =>
                        {
                            c.IsOutOfCoinsDecreaseBet = isDecreaseBet;
                        },
                        viewContext: viewContext
                    );
                }
                else if (_featureProvider.IsSegmentIdEnabled(GameFeature.OutOfCoinsOnlyPiggy))
                {
                    Log.Info("Only piggy flow");
                    await parentController.CreateAndAddControllerWithScope<BalanceCheckOnlyPiggyController, BalanceCheckResult>(
                        _controllerFactory,
                        _overlayFactory,
                        componentContext,
                        c =>
                        {
                            c.IsOutOfCoinsDecreaseBet = isDecreaseBet;
                        },
                        viewContext: viewContext
                    );
                }
                else
                {
                    Log.Info("Classic flow");
                    await parentController.CreateAndAddControllerWithScope<BalanceCheckClassicController, BalanceCheckResult>(
                        _controllerFactory,
                        _overlayFactory,
                        componentContext,
                        c =>
                        {
                            c.IsOutOfCoinsDecreaseBet = isDecreaseBet;
                        },
                        viewContext: viewContext
                    );
                }
            }
        }
    }
}
