/*
 * Requests the start-game response for a machine through MaasProxy and converts it to a
 * MachinesRequestResult. The call is wrapped in execution strategies so that no-internet,
 * bad-response and no-response failures produce CancelledResult.
 */
using System.Threading;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using Core;
using Core.Utils;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Utils;
using SF.Common.UI;
using SF.Common.Utils;

namespace BRITEVEX.MAAS.Machines.Command
{
    public class StartGameRequestCommandMaas : IStartGameRequestCommand
    {
        private readonly MaasProxy _maasProxy;
        private IExecutionStrategies _executionStrategies;

        public StartGameRequestCommandMaas(
            MaasProxy maasProxy, IExecutionStrategies executionStrategies)
        {
            _maasProxy = maasProxy;
            _executionStrategies = executionStrategies;
        }

        public Task<MachinesRequestResult<StartGameResponseEx>> Execute(
            int gameId,
            CancellationToken token,
            IViewContext viewContext)
        {
            // Three strategies are layered with With. The first is a retry with popup when there
            // is no internet, given the view context and the cancellation token. The other two
            // handle BadResponseException and NoResponseException. Each gets CancelledResult as
            // its fallback, so a caller receives that result instead of an exception in these
            // cases.
            return Exec.AsyncBlock(() => _maasProxy.GetStartGameResponseEx(gameId).AsMachinesRequestResult())
                .With(func =>
                    _executionStrategies.RetryIfNoInternetWithPopup
                        (func, viewContext, MachinesRequestResult<StartGameResponseEx>.CancelledResult,
                            token))
                .With(func =>
                    _executionStrategies.ReturnOnException<BadResponseException,
                        MachinesRequestResult<StartGameResponseEx>>(func,
                        MachinesRequestResult<StartGameResponseEx>.CancelledResult,
                        null))
                .With(func =>
                    _executionStrategies.ReturnOnException<NoResponseException,
                        MachinesRequestResult<StartGameResponseEx>>(func,
                        MachinesRequestResult<StartGameResponseEx>.CancelledResult,
                        null)).Build();
        }
    }
}
