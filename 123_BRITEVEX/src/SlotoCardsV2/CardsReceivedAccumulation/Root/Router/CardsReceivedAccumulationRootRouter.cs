/*
 * Decides which accumulated card-received messages to show from the parameters' trigger type, then
 * shows each batch in turn through a child regular-flow router, and always completes itself at the
 * end. Initialization only starts an asynchronous chain and returns at once; a failure in that
 * chain is logged and swallowed, and completion follows either way. Trigger types containing the
 * by-card-source marker are turned into one message trigger type by the interactor. A few named
 * trigger types show every accumulated message trigger type for the given position, and any other
 * type is logged and skipped. Before each child flow opens, its messages are logged and their
 * trigger is reset.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.CardsReceived.Flow;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Api.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Root.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Root.Router
{
    internal class CardsReceivedAccumulationRootRouter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CardsReceivedAccumulationRootRouter));

        private readonly Parameters _parameters;
        private readonly ICardsReceivedAccumulationRootInteractor _interactor;

        public CardsReceivedAccumulationRootRouter(Parameters parameters, ICardsReceivedAccumulationRootInteractor interactor)
        {
            _parameters = parameters;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            // Null parameters and a null trigger type are handled the same way: a warning is
            // logged and the router completes without showing anything.
            if (_parameters?.TriggerType == null)
            {
                Log.Warn("Missing TriggerType");
                Complete();
                return Task.FromResult(Unit.Nothing);
            }

            // Catch logs the exception and substitutes Unit.Nothing, so the Then step still runs
            // and Complete is reached whether showing succeeded or threw. Both steps are bound to
            // DisposeToken.
            Observable
                .FromAsync(ShowCardsReceived)
                .Catch(ex => { Log.Warn("Failed to show accumulated cards messages: " + ex); }, Unit.Nothing, DisposeToken)
                .Then(x =>
                {
                    Complete();
                }, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        private Task<Unit> ShowCardsReceived()
        {
            var triggerType = _parameters.TriggerType;

            // This is a substring test that runs before the switch, so any trigger type that
            // merely includes the marker takes this path. The interactor receives both the marker
            // and the full string to derive the message trigger type.
            if (triggerType.Contains("CardsReceivedAccumulationByCardSourceTrigger"))
            {
                var messageTriggerType =
                    _interactor.GetMessageTriggerType(
                        "CardsReceivedAccumulationByCardSourceTrigger",
                        triggerType);

                return ShowCardsReceivedByTriggerType("CardsReceivedAccumulationByCardSourceTrigger", messageTriggerType);
            }

            switch (triggerType)
            {
                // These three trigger types share the show-all path. The exit-machine type and
                // unknown types fall through to the completed Unit.Nothing task.
                case "AlbumOpening":
                case "CardsReceivedRegularTrigger":
                case "CardsReceivedLoginTrigger":
                    return ShowAllAccumulatedCards(_parameters.TriggerType, _parameters.Position);
                case "CardsReceivedExitMachineTrigger":
                    Log.Info(_parameters.TriggerType + " not allowed for Accumulation");
                    break;
                default:
                    Log.Info(_parameters.TriggerType + " not supported by Accumulation");
                    break;
            }

            return Task.FromResult(Unit.Nothing);
        }

        private async Task<Unit> ShowAllAccumulatedCards(string triggerType, CardsReceivedAccumulationPosition position)
        {
            var messageTriggerTypes = _interactor.GetAccumulatedMessegeTriggerTypes(position);

            // A null list and an empty list are treated alike: the method logs zero messages for
            // the position and returns.
            if (messageTriggerTypes == null || messageTriggerTypes.Any() == false)
            {
                Log.Info("Accumulation CRS has been triggered by " + triggerType + " trigger " + $"with 0 accumulated cards messages for {position} position.");
                return Unit.Nothing;
            }

            Log.Info("Accumulation CRS has been triggered by " + triggerType + " trigger.");

            // Message trigger types are handled one after another, and each child flow is awaited
            // before the next starts. The loop stops early once Completed is true.
            foreach (var messageTriggerType in messageTriggerTypes)
            {
                await ShowCardsReceivedByTriggerType(triggerType, messageTriggerType);

                if (Completed)
                {
                    return Unit.Nothing;
                }
            }

            return Unit.Nothing;
        }

        private async Task<Unit> ShowCardsReceivedByTriggerType(string triggerType, string messageTriggerType)
        {
            var accumulatedMessages = await _interactor.GetCardsMessages(messageTriggerType);

            // The method also bails out if the router has already completed. In that case it still
            // logs the zero-messages text.
            if (accumulatedMessages == null || accumulatedMessages.Any() == false || Completed)
            {
                Log.Info("Accumulation CRS has been triggered by " + triggerType + " trigger with " + messageTriggerType + " message trigger typewith 0 accumulated cards messages.");
                return Unit.Nothing;
            }

            await _interactor.LogAccumulationTriggerInfo(accumulatedMessages, triggerType, messageTriggerType);

            // The trigger is reset after logging but before the child flow is shown, so it stays
            // reset even if showing later fails.
            _interactor.ResetTrigger(messageTriggerType);

            // Awaiting Observe makes this method, and so the loop above, wait until the child
            // regular flow finishes.
            await AddChild<CardsReceivedRegularFlowRouter, CardsReceivedRegularFlowRouter.Parameters>(
                new CardsReceivedRegularFlowRouter.Parameters(accumulatedMessages)).Observe();
            return Unit.Nothing;
        }

        /// <summary>
        /// These values are immutable and are read-only after construction. TriggerType drives the
        /// branch choice in ShowCardsReceived, and Position is used only on the show-all path.
        /// </summary>
        public class Parameters
        {
            public Parameters(string triggerType, CardsReceivedAccumulationPosition position)
            {
                TriggerType = triggerType;
                Position = position;
            }

            public string TriggerType { get; }

            public CardsReceivedAccumulationPosition Position { get; }
        }
    }
}
