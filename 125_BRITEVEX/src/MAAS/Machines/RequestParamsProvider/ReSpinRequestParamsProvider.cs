/*
 * Supplies request fields for the pipe named exactly "reSpin". Each time the returned delegate
 * runs, it builds a new UniformRequest with a fresh requestGUID and the current originId, with no
 * bet token.
 */
using System;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.MAAS.Core.Networking.Provider;
using BRITEVEX.Machines.Slots.Games.Common.ProtocolGameApiProvider;

namespace BRITEVEX.MAAS.Machines.RequestParamsProvider
{
    public class ReSpinRequestParamsProvider : IRequestParamsProvider
    {
        private readonly IProtocolGameApiSource _protocolGameApiSource;

        public ReSpinRequestParamsProvider(
            IProtocolGameApiSource protocolGameApiSource)
        {
            _protocolGameApiSource = protocolGameApiSource;
        }
        
        public Func<object> Get() => () => new UniformRequest()
                                            .WithField("requestGUID", Guid.NewGuid().ToString())
                                            .WithField("originId", _protocolGameApiSource.GetOriginId())
                                            .Fields;
        /// <summary>
        /// The match is exact and case-sensitive.
        /// </summary>
        public bool ComparePipe(string name) => name == "reSpin";
    }
}
