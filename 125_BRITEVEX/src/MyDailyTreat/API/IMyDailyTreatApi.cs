/*
 * Asynchronous calls to get the treats calendar DTO and to claim a treat.
 */
using System.Threading.Tasks;
using BRITEVEX.MyDailyTreat.Dto;

namespace BRITEVEX.MyDailyTreat.API
{
	public interface IMyDailyTreatApi
	{
		Task<MyDailyTreatCalendarDto> GetTreatsCalendar();

		Task<MyDailyTreatClaimDto> Claim();
	}
}
