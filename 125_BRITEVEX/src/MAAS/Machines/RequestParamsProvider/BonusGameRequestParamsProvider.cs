/*
 * Supplies request fields for the pipe named "bonusGame". The delegate from Get builds a new
 * UniformRequest on every call, so each request gets its own requestGUID and the originId current
 * at that moment.
 */
using System;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.MAAS.Core.Networking.Provider;
using BRITEVEX.Machines.Slots.Games.Common.ProtocolGameApiProvider;

namespace BRITEVEX.MAAS.Machines.RequestParamsProvider
{
    public class BonusGameRequestParamsProvider :  IRequestParamsProvider
    {
        private readonly IProtocolGameApiSource _protocolGameApiSource;

        public BonusGameRequestParamsProvider(IProtocolGameApiSource protocolGameApiSource)
        {
            _protocolGameApiSource = protocolGameApiSource;
        }
        
        /// <summary>
        /// The match is exact and case-sensitive.
        /// </summary>
        public bool ComparePipe(string name) => name == "bonusGame";
        public Func<object> Get() => () => new UniformRequest()
            .WithField("requestGUID", Guid.NewGuid().ToString())
            .WithField("originId", _protocolGameApiSource.GetOriginId())
            .Fields;
    }
}
