/*
 * Serves the milestone-unlocking flow. ActualizeRewards reloads the chase state through the load
 * command. GetTargetMilestones reads the stored state to list the step counts at which paid prizes
 * unlock.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Arena.View;
using BRITEVEX.XHunt.Common.Command;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Storage;
using IXHuntLoadChaseStateCommand = BRITEVEX.XHunt.Common.Command.IXHuntLoadChaseStateCommand;

namespace BRITEVEX.XHunt.Arena.Interactor
{
    internal class XHuntMilestoneUnlockingInteractor : IXHuntMilestoneUnlockingInteractor
    {
        private readonly IXHuntLoadChaseStateCommand _loadChaseStateCommand;
        private readonly IXHuntStateStorage _stateStorage;
        private readonly IXHuntContext _context;

        public XHuntMilestoneUnlockingInteractor(
            IXHuntLoadChaseStateCommand loadChaseStateCommand,
            IXHuntStateStorage stateStorage,
            IXHuntContext context)
        {
            _loadChaseStateCommand = loadChaseStateCommand;
            _stateStorage = stateStorage;
            _context = context;
        }

        /// <summary>
        /// Returns true when the load command yields a chase and false when it yields null. The
        /// second argument is passed as false, and the token is forwarded so the reload can be
        /// cancelled.
        /// </summary>
        public async Task<bool> ActualizeRewards(CancellationToken token)
        {
            var chase = await _loadChaseStateCommand.Execute(
                _context.ChaseId, false, token);

            return chase != null;
        }

        /// <summary>
        /// Could be cached, but cache it in UI-interactor
        /// </summary>
        public List<int> GetTargetMilestones()
        {
            // Keeps milestones with at least one Paid prize and returns their StepsRequired in
            // ascending order, duplicates kept. Milestones at 10 (paid), 5 (free only) and 3
            // (paid) give [3, 10].
            return _stateStorage.GetChaseState(_context.ChaseId)
                .Milestones
                .Where(p => p.Config.Prizes.Any(f =>
                    f.Type == XHuntChaseMilestoneType.Paid))
                .Select(p => p.Config.StepsRequired)
                .OrderBy(p => p)
                .ToList();
        }

    }
}
