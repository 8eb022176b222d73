using System.Threading.Tasks;
using BRITEVEX.Cashback.API.Command;
using BRITEVEX.Cashback.Service;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.Cashback.Command
{
    /// <summary>
    /// Answers "Cashback"/"GetCashbackModelCommand" (039's GetCashbackModelCommandProxy): the status of the cashback of
    /// the kind asked, as the cashback server gives it now (the empty item when the player has none of that kind).
    /// </summary>
    public class GetCashbackModelCommand : EventBusCommand<GetCashbackModelCommandParameters>
    {
        private readonly ICashbackDataService _cashbackDataService;

        public GetCashbackModelCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, ICashbackDataService cashbackDataService)
            : base(responseWithTopic, busService)
        {
            _cashbackDataService = cashbackDataService;
            RaiseEventOnComplete = true;
        }

        protected override async Task ProcessCommand(GetCashbackModelCommandParameters param)
        {
            var statuses = await _cashbackDataService.GetCashbackStatus(0);
            Result = statuses.GetByType(param.Type);
        }
    }
}
