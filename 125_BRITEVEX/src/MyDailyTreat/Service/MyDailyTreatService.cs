/*
 * Wraps the daily treat API and the user bonus service behind two async calls.
 * RequestTreatsCalendar fetches the calendar and refreshes bonuses in parallel, builds a model
 * from both, caches it and raises TreatsCalendarReceived. Claim fetches and builds a claim model
 * without touching the cache. Both run through an execution strategy given an Empty model as the
 * fallback, and both return Empty once the token is cancelled.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.MyDailyTreat.API;
using BRITEVEX.MyDailyTreat.Dto;
using BRITEVEX.MyDailyTreat.Model;
using BRITEVEX.MyDailyTreat.Model.Builder;
using BRITEVEX.UserBonuses.API;

namespace BRITEVEX.MyDailyTreat.Service
{
    public class MyDailyTreatService : IMyDailyTreatService
    {
        private readonly IMyDailyTreatApi _myDailyTreatApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IMyDailyTreatModelsBuilder _myDailyTreatModelsBuilder;
        private readonly IUserBonusService _bonusService;

        /// <summary>
        /// Starts as MyDailyTreatCalendarModel.Empty, so GetCachedCalendar returns Empty rather
        /// than null before the first request finishes.
        /// </summary>
        private MyDailyTreatCalendarModel _cachedCalendarModel;

        public MyDailyTreatCalendarModel GetCachedCalendar => _cachedCalendarModel;

        public event Action<MyDailyTreatCalendarModel> TreatsCalendarReceived = delegate { };

        public MyDailyTreatService(IMyDailyTreatApi myDailyTreatApi, IExecutionStrategies executionStrategies, IMyDailyTreatModelsBuilder myDailyTreatModelsBuilder, IUserBonusService bonusService)
        {
            _myDailyTreatApi = myDailyTreatApi;
            _executionStrategies = executionStrategies;
            _myDailyTreatModelsBuilder = myDailyTreatModelsBuilder;
            _bonusService = bonusService;

            _cachedCalendarModel = MyDailyTreatCalendarModel.Empty;
        }

        public async Task<MyDailyTreatClaimModel> Claim(CancellationToken stopToken = default(CancellationToken))
        {
            return await Exec
                .AsyncBlock(() => ClaimInternal(stopToken))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, MyDailyTreatClaimModel.Empty))
                .Build()
                .ConfigureAwait(false);
        }

        private async Task<MyDailyTreatClaimModel> ClaimInternal(CancellationToken stopToken)
        {
            var claimDto = await _myDailyTreatApi.Claim();
            // The token is not passed to the API; it is checked once the call returns, and a
            // cancelled caller gets Empty instead of a built model.
            return stopToken.IsCancellationRequested
                ? MyDailyTreatClaimModel.Empty
                : _myDailyTreatModelsBuilder.BuildMyDailyTreatClaimModel(claimDto);
        }

        public async Task<MyDailyTreatCalendarModel> RequestTreatsCalendar(CancellationToken stopToken = default(CancellationToken))
        {
            var model = await Exec
                .AsyncBlock(() => GetCalendarInternal(stopToken))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, MyDailyTreatCalendarModel.Empty))
                .Build()
                .ConfigureAwait(false);

            // The cache and the event update on every completion, so a cancelled request, which
            // yields Empty, replaces an earlier calendar in the cache and is still broadcast.
            _cachedCalendarModel = model;
            TreatsCalendarReceived(model);

            return model;
        }

        private async Task<MyDailyTreatCalendarModel> GetCalendarInternal(CancellationToken stopToken)
        {
            var getCalendarTask = _myDailyTreatApi.GetTreatsCalendar();
            // Both requests start before either is awaited, so they run concurrently; the awaited
            // WhenAll rethrows if either one fails.
            var getBonusesTask = _bonusService.Refresh();

            await Task
                .WhenAll(getCalendarTask, getBonusesTask)
                .ConfigureAwait(false);

            if (stopToken.IsCancellationRequested)
            {
                return MyDailyTreatCalendarModel.Empty;
            }

            // Reading Result does not block here, because WhenAll has already completed this task.
            var calendarDto = getCalendarTask.Result;
            // Bonuses come from the service's state after Refresh, filtered to MyDailyTreatGift,
            // not from the refresh task's result.
            var bonuses = _bonusService.GetBonuses(BonusTypeId.MyDailyTreatGift);
            var calendarModel = _myDailyTreatModelsBuilder.BuildMyDailyTreatCalendarModel(calendarDto, bonuses.ToArray());

            return calendarModel;
        }
    }
}
