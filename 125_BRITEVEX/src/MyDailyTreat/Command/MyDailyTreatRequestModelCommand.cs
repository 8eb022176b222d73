/*
 * Requests the treats calendar from the service and returns it. It throws instead of returning
 * when the stop token was cancelled while the request was in flight.
 */
using BRITEVEX.MyDailyTreat.Model;
using BRITEVEX.MyDailyTreat.Service;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.MyDailyTreat.Command
{
    public  class MyDailyTreatRequestModelCommand
    {
        private readonly IMyDailyTreatService _myDailyTreatService;

        public MyDailyTreatRequestModelCommand(IMyDailyTreatService myDailyTreatService)
        {
            _myDailyTreatService = myDailyTreatService;
        }

        public async Task<MyDailyTreatCalendarModel> Execute(CancellationToken stopToken)
        {  
            var result = await _myDailyTreatService.RequestTreatsCalendar(stopToken).ConfigureAwait(false);

            stopToken.ThrowIfCancellationRequested();

            return result;
        }
    }
 
}
