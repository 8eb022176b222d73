/*
 * Plain data holders for a smart-bets service reply, in which the wrapper's `data` carries the
 * bets map, a flag and the last bet.
 */
using System.Collections.Generic;

namespace BRITEVEX.MAAS.Machines.Bets.Model
{
    public class SmartBetsModel
    {
        public Dictionary<string, string> bets;
        public bool higherMaxBet;
        public double lastBet;
    }
    public class SmartBetsServiceResponseModel
    {
        public SmartBetsModel data;
    }
}
