/*
 * Wraps an optional route converter, such as the one from `GetRouteConvertersByGameId`, and
 * applies it to a whole route response. When the delegate is null, `Update` does nothing.
 */
using System;
using JsonParser.Contract;
using JsonParser.Implementation;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.MAAS.Machines.Adapter
{
    public class RouteResponseAdapter
    {
        private readonly Action<IJsonToken, SpinResponseEx> _customRouteResponseMapping;

        public RouteResponseAdapter(Action<IJsonToken, SpinResponseEx> customRouteResponseMapping)
        {
            _customRouteResponseMapping = customRouteResponseMapping;}

        /// <summary>
        /// Passes the whole `JsonObject` as the token, so the converter reads from the response
        /// root rather than a selected path.
        /// </summary>
        public void Update(JsonObject maasResponse, SpinResponseEx response)
        {
            if (_customRouteResponseMapping == null)
                return;

            _customRouteResponseMapping(maasResponse, response);
        }
    }
}
