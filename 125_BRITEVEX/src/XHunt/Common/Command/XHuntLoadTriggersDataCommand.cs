/*
 * Returns the trigger configs of the chase named by the current context. When storage has no state
 * for that id, it first loads and stores the chase state with forceUpdate. An existing stored
 * state is used as it is, without a refresh.
 */
using SF.Common;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Service.Dto;
using BRITEVEX.XHunt.Common.Storage;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Common.Command
{
    public class XHuntLoadTriggersDataCommand : IXHuntLoadTriggersDataCommand
    {
        private readonly IXHuntStateStorage _storage;
        private readonly IXHuntLoadChaseStateCommand _loadChaseState;
        private readonly IXHuntContext _context;

        public XHuntLoadTriggersDataCommand(
            IXHuntStateStorage storage,
            IXHuntLoadChaseStateCommand loadChaseState,
            IXHuntContext context)
        {
            _storage = storage;
            _loadChaseState = loadChaseState;
            _context = context;
        }

        public async Task<IReadOnlyList<XHuntChaseTriggerConfig>> Execute(CancellationToken token)
        {
            // The load result is not used; the triggers are read back from the storage that the
            // load command fills.
            if (!_storage.HasChaseState(_context.ChaseId))
                await _loadChaseState.Execute(_context.ChaseId, true, token);
            
            return _storage.GetChaseState(_context.ChaseId).Config.Triggers;
        }
    }
}
