/*
 * Supplies request fields for the "route" pipe, including the bet token for the current total bet.
 * Unlike the bonus, free spin and respin providers, it builds the request once when Get is called,
 * not each time the delegate runs.
 */
using System;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.MAAS.Core.Networking.Provider;
using BRITEVEX.MAAS.Machines.Bets;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots.Games.Common.ProtocolGameApiProvider;

namespace BRITEVEX.MAAS.Machines.RequestParamsProvider
{
    public class RouteRequestParamsProvider : IRequestParamsProvider
    {
        private readonly BetManager _betManager;
        private readonly IBetTokenProvider _betTokenProvider;
        private readonly IProtocolGameApiSource _protocolGameApiSource;

        public RouteRequestParamsProvider(
            BetManager betManager,
            IBetTokenProvider betTokenProvider, 
            IProtocolGameApiSource protocolGameApiSource)
        {
            _betManager = betManager;
            _betTokenProvider = betTokenProvider;
            _protocolGameApiSource = protocolGameApiSource;
        }
        
        public Func<object> Get()
        {
            // The token is looked up for TotalBet at the time Get is called; later bet changes do
            // not reach this request.
            var betToken = _betTokenProvider.GetBetToken(_betManager.TotalBet);
            var uniformRequest = new UniformRequest()
                .WithField("betToken", betToken)
                .WithField("requestGUID", Guid.NewGuid().ToString())
                .WithField("originId", _protocolGameApiSource.GetOriginId());
            // The delegate returns the same Fields on every invocation, so invoking it twice
            // repeats the same requestGUID.
            return () => uniformRequest.Fields;
        }


        public bool ComparePipe(string name) => name == "route";
    }
}
