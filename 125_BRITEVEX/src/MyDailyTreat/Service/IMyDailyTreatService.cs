/*
 * Daily treat service: claim and calendar requests that take a stop token, a cached calendar
 * property, and an event that carries received calendar models.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.MyDailyTreat.Model;

namespace BRITEVEX.MyDailyTreat.Service
{
	public interface IMyDailyTreatService
	{
		Task<MyDailyTreatClaimModel> Claim(CancellationToken stopToken);
		Task<MyDailyTreatCalendarModel> RequestTreatsCalendar(CancellationToken stopToken);

		MyDailyTreatCalendarModel GetCachedCalendar { get; }

		event Action<MyDailyTreatCalendarModel> TreatsCalendarReceived;
	}
}
