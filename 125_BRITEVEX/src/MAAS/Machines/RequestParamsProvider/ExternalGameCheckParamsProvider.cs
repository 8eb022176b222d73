/*
 * Supplies request fields for the "external-game/check" pipe. Get returns a delegate that builds a
 * new UniformRequest each time it runs, so every invocation gets a fresh requestGUID and the
 * current originId.
 */
using System;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.MAAS.Core.Networking.Provider;
using BRITEVEX.Machines.Slots.Games.Common.ProtocolGameApiProvider;

namespace BRITEVEX.MAAS.Machines.RequestParamsProvider
{
    public class ExternalGameCheckParamsProvider : IRequestParamsProvider
    {
        private IProtocolGameApiSource _protocolGameApiSource;

        public ExternalGameCheckParamsProvider(IProtocolGameApiSource protocolGameApiSource)
        {
            _protocolGameApiSource = protocolGameApiSource;
        }

        /// <summary>
        /// The match is exact and case-sensitive, and a null name gives false.
        /// </summary>
        public bool ComparePipe(string name) =>  name == "external-game/check";
        public Func<object> Get() => () => new UniformRequest()
                                            .WithField("requestGUID", Guid.NewGuid().ToString())
                                            .WithField("originId", _protocolGameApiSource.GetOriginId())
                                            .Fields;
    }
}
