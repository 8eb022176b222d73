/*
 * Finds the active chase and loads its state: Execute gets the active chase brief from the XHunt
 * service, then passes the brief's id, the forceUpdate flag and the token to the load-state
 * command and returns its result unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Service;
using BRITEVEX.XHunt.Common.Service.Dto;

namespace BRITEVEX.XHunt.Common.Command
{
    public class GetActiveChaseCommand : IGetActiveChaseCommand
    {
        private readonly IXHuntService _service;
        private readonly IXHuntLoadChaseStateCommand _loadChaseStateCommand;

        public GetActiveChaseCommand(
            IXHuntService service, 
            IXHuntLoadChaseStateCommand loadChaseStateCommand)
        {
            _service = service;
            _loadChaseStateCommand = loadChaseStateCommand;
        }

        public async Task<XHuntChaseState> Execute(bool forceUpdate, CancellationToken stopToken)
        {
            var briefDto = await _service.GetActiveChaseBrief();
            // The brief call takes no token, so cancellation is only checked once it completes; a
            // missing brief also yields null.
            if (briefDto == null || stopToken.IsCancellationRequested) return null;

            return await _loadChaseStateCommand.Execute(briefDto.id, forceUpdate, stopToken);
        }
    }
}
