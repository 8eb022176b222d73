/*
 * Supplies request fields for the "spin" pipe: the bet token for the current total bet, a
 * requestGUID, the originId and, when a pay-lines component was given, a paylines value. The whole
 * request is built once when Get is called, and the returned delegate returns those same fields on
 * every invocation.
 */
using System;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.MAAS.Core.Networking.Provider;
using BRITEVEX.MAAS.Machines.Bets;
using BRITEVEX.MAAS.Machines.Components.FarmInvaders;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots.Games.Common.ProtocolGameApiProvider;

namespace BRITEVEX.MAAS.Machines.RequestParamsProvider
{
    /// <summary>
    /// uses only for non-free spins
    /// </summary>
    public class SpinRequestParamsProvider : IRequestParamsProvider
    {
        private readonly BetManager _betManager;
        private readonly IBetTokenProvider _betTokenProvider;
        private readonly IChangePayLinesComponent _changePayLinesComponent;
        private readonly IProtocolGameApiSource _protocolGameApiSource;

        public SpinRequestParamsProvider(
            BetManager betManager, 
            IBetTokenProvider betTokenProvider, 
            IProtocolGameApiSource protocolGameApiSource, 
            IChangePayLinesComponent changePayLinesComponent = null)
        {
            _betManager = betManager;
            _betTokenProvider = betTokenProvider;
            _protocolGameApiSource = protocolGameApiSource;
            // The component is optional; when it is null, no paylines field is sent.
            _changePayLinesComponent = changePayLinesComponent;
        }
        
        public Func<object> Get()
        {
            // Uses BetManager's TotalBet at the time Get is called, so later bet changes are not
            // included.
            var betToken = _betTokenProvider.GetBetToken(_betManager.TotalBet);
            var uniformRequest = new UniformRequest()
                .WithField("betToken", betToken)
                .WithField("requestGUID", Guid.NewGuid().ToString())
                .WithField("originId", _protocolGameApiSource.GetOriginId());

            if (_changePayLinesComponent != null)
            {
                // The pay-line number is read once here, at Get time.
                uniformRequest.WithField("paylines", _changePayLinesComponent.GetPayLineNumber());
            }
            
            // Invoking this delegate more than once returns the same fields, including the same
            // requestGUID.
            return () => uniformRequest.Fields;
        }

        public bool ComparePipe(string name) => name == "spin";
    }
}
