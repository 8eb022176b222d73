/*
 * Collects every available user bonus whenever the user bonus service reports a change. The two
 * public methods add and remove the change handler. Each change starts an asynchronous pass that
 * requests collection of all available bonuses at once, and failures are logged instead of thrown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Monosyne;

using SF.Common;

using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.BonusAutocollect.Service
{
    internal class BonusAutocollectService : IBonusAutocollectService
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(BonusAutocollectService));

        private readonly IUserBonusService _userBonusService;


        public BonusAutocollectService(IUserBonusService userBonusService)
        {
            _userBonusService = userBonusService;
        }

        public void StratHandleRecovery()
        {
            _userBonusService.OnBonusesChanged += BonusesUpdated;
        }

        public void StopHandleRecovery()
        {
            _userBonusService.OnBonusesChanged -= BonusesUpdated;
        }

        private void BonusesUpdated()
        {
            // Exceptions from the collection pass go to OnError, which logs them.
            Observable.FromAsync(() => CollectRecoveryBonuses()).Catch(OnError);
        }

        private void OnError(Exception ex)
        {
            Log.Error(ex.Message, ex);
        }

        private async Task<Unit> CollectRecoveryBonuses()
        {
            // ToArray takes a snapshot of the ids, so the set to collect is fixed before any
            // collect call starts.
            var bonuses = _userBonusService
                .AvailableBonuses
                .Select(x => x.BonusId)
                .ToArray();

            if (bonuses.Length > 0)
            {
                // All requests run concurrently. For example, three bonuses start three collect
                // calls, and WhenAll finishes when all three are done and faults if any of them
                // faulted.
                var collectTasks = bonuses
                    .Select(x => _userBonusService.CollectBonusAsync(x))
                    .ToList();

                await Task.WhenAll(collectTasks);
            }

            return Unit.Nothing;
        }
    }
}
