/*
 * Holds each service's data from one router reply; fields without a matching service stay null.
 */
using Newtonsoft.Json.Linq;

namespace BRITEVEX.MAAS.Core.Networking.Dto
{
    public class RouterResponseDto
    {
        public JToken UserScoreServiceData;
        public JToken SmartBetsServiceData;
        public JToken MaasServiceData;
    }
}
