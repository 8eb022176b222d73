/*
 * Splits the router's array reply into per-service data. Each element's "service" string keys its
 * "data" token, then known names fill the DTO fields, with the maas name taken from the network
 * config.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRITEVEX.MAAS.Core.Networking.API;
using BRITEVEX.MAAS.Core.Networking.Dto;

namespace BRITEVEX.MAAS.Core.Networking.Processing
{
    public class RouterResponseProcessor
    {
	    const string UserScoreServiceName = "user-score";
		const string SmartBetsServiceName = "smart-bets-service";
	    
	    IGameNetworkConfig _networkConfig;
	    
	    public RouterResponseProcessor(IGameNetworkConfig gameNetworkConfig)
        {
	        _networkConfig = gameNetworkConfig;
        }
	    public RouterResponseDto Process(object[] routerResponse, int gameId)
	    {
		    var result = new RouterResponseDto();
	        var responses = new Dictionary<string, JToken>();
	        foreach (JToken item in routerResponse)
	        {
		        // Each element must be a JToken carrying a "service" value, and a service name
		        // repeated in one reply makes Add throw.
		        responses.Add(item.SelectToken("service").ToObject<string>(), item.SelectToken("data"));
	        }

	        foreach (var pair in responses)
	        {
		        // Names are compared case-sensitively, and any name matching none of the three is
		        // dropped.
		        if (pair.Key == UserScoreServiceName)
			        result.UserScoreServiceData = pair.Value;
		        else if (pair.Key == SmartBetsServiceName)
			        result.SmartBetsServiceData = pair.Value;
		        else if (pair.Key == _networkConfig.ServiceName)
			        result.MaasServiceData = pair.Value;
	        }

	        return result;
	    }
	    
    }
}
