/*
 * Supplies request fields for free spin pipes whose names contain "freeSpin/mode". Each time the
 * returned delegate runs, it builds a new UniformRequest with a fresh requestGUID and the current
 * originId.
 */
using System;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.MAAS.Core.Networking.Provider;
using BRITEVEX.Machines.Slots.Games.Common.ProtocolGameApiProvider;

namespace BRITEVEX.MAAS.Machines.RequestParamsProvider
{
    public class FreeSpinWithModeRequestParamsProvider : IRequestParamsProvider
    {
        private IProtocolGameApiSource _protocolGameApiSource;

        public FreeSpinWithModeRequestParamsProvider(IProtocolGameApiSource protocolGameApiSource)
        {
            _protocolGameApiSource = protocolGameApiSource;
        }
        
        public Func<object> Get() => () => new UniformRequest()
                                        .WithField("requestGUID", Guid.NewGuid().ToString())
                                        .WithField("originId", _protocolGameApiSource.GetOriginId())
                                        .Fields;
        /// <summary>
        /// Contains matches the text anywhere in the name, for example "freeSpin/mode/2". A null
        /// name throws NullReferenceException.
        /// </summary>
        public bool ComparePipe(string name) => name.Contains("freeSpin/mode");
    }
}
