/*
 * Exposes a single string constant, Topic, with the value "Cashback".
 */
using EventBus;

namespace BRITEVEX.Cashback.API
{
    public class CashbackTopic
    {
        public const string Topic = "Cashback";
    }
}
