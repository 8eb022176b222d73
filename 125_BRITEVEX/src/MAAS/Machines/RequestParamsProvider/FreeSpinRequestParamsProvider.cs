/*
 * Supplies request fields for the pipe named exactly "freeSpin". Each time the returned delegate
 * runs, it builds a new UniformRequest with a fresh requestGUID and the current originId.
 */
using System;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.MAAS.Core.Networking.Provider;
using BRITEVEX.Machines.Slots.Games.Common.ProtocolGameApiProvider;

namespace BRITEVEX.MAAS.Machines.RequestParamsProvider
{
    public class FreeSpinRequestParamsProvider : IRequestParamsProvider
    {
        private readonly IProtocolGameApiSource _protocolGameApiSource;

        public FreeSpinRequestParamsProvider(IProtocolGameApiSource protocolGameApiSource)
        {
            _protocolGameApiSource = protocolGameApiSource;
        }
        
        public Func<object> Get() => () => new UniformRequest()
                                           .WithField("requestGUID", Guid.NewGuid().ToString())
                                           .WithField("originId", _protocolGameApiSource.GetOriginId())
                                           .Fields;
        /// <summary>
        /// Exact match, so names such as "freeSpin/mode/1" do not match here; the mode provider's
        /// Contains check matches them.
        /// </summary>
        public bool ComparePipe(string name) => name == "freeSpin";
    }
}
