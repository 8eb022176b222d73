/*
 * Answers whether a response belongs to a CashLink jackpot. The answer is true only when the
 * params carry a jackpot token id and the game's jackpot info exists with kind CashLink.
 */
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.EventBusExtensions.ProxyParams;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.Extensions;

namespace BRITEVEX.Jackpot.Command
{
    public class IsCashlinkResponseCommand : EventBusCommand<IsCachlinkResponseCommandParams>
    {
        private readonly JackpotRepository _jackpotRepository;
        private readonly bool _isFullOffline;
        
        public IsCashlinkResponseCommand(JackpotRepository jackpotRepository, ResponseWithTopic responseWithTopic, IEventBusService busService)
            : base(responseWithTopic, busService)
        {
            _jackpotRepository = jackpotRepository;
        }
        
        protected override Task ProcessCommand(IsCachlinkResponseCommandParams data)
        {
            // A missing token id gives false without querying the repository.
            if (data.JackpotTokenId != null)
            {
                var gameInfo = _jackpotRepository.Jackpots.GetJackpotGameInfo(data.GameId);
                // The null check covers games with no jackpot entry. A token id sent for such a
                // game yields false rather than reading Jackpot from null.
                Result = gameInfo != null && gameInfo.Jackpot.JackpotKind == JackpotKind.CashLink;
            }
            else
            {
                Result = false;
            }

            return TaskUtils.CompletedTask;
        }
    }
}
