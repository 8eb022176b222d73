/*
 * Creates an IServerCommunicator whose base URL is the dynamic-config string stored under the
 * given key. The concrete communicator class is chosen from the ServerCommunicatorType.
 */
using ApiCommunication.API.Infra.Communicators;
using DynamicConfig;
using SF.Common.Dal.Communicators;
using BRITEVEX.Contracts.Api;

namespace BRITEVEX.Network
{
    public class ServerCommunicatorBuilder : IServerCommunicatorBuilder
    {
        private readonly IDynamicConfig _dynamicConfig;

        public ServerCommunicatorBuilder(IDynamicConfig dynamicConfig)
        {
            _dynamicConfig = dynamicConfig;
        }

        /// <summary>
        /// Common, the default argument, and any enum value without its own case fall to the
        /// default branch.
        /// </summary>
        public IServerCommunicator Build(string configUrlKey, ServerCommunicatorType type = ServerCommunicatorType.Common)
        {
            // The URL is read from config on every Build call. No check is made on the value, so
            // whatever Get returns for a missing key is passed to the communicator.
            var baseUrl = _dynamicConfig.Get<string>(configUrlKey);

            switch (type)
            {
                case ServerCommunicatorType.Simple:
                    return new SimpleServerCommunicator(baseUrl);
                case ServerCommunicatorType.Main:
                    return new MainServerCommunicator(baseUrl);
                case ServerCommunicatorType.ClientApi:
                    return new ClientApiServerCommunicator(baseUrl);
                case ServerCommunicatorType.Coupon:
                    return new CouponServerCommunicator(baseUrl);
                case ServerCommunicatorType.Versioned:
                    return new VersionedServerCommunicator(baseUrl);
                case ServerCommunicatorType.Composite:
                    // Both inner communicators get the same base URL as the composite.
                    return new CompositeServerCommunicator(new SimpleServerCommunicator(baseUrl), new MainServerCommunicator(baseUrl), baseUrl);
                default:
                    return new CommonServerCommunicator(baseUrl);
            }
        }
    }
}
