using BRITEVEX.Cashback.API;
using BRITEVEX.EventBusExtensions.Commands;
using EventBus;

namespace BRITEVEX.Cashback.Command
{
    /// <summary>
    /// The cashback feature's commands on its topic ("Cashback").
    /// </summary>
    public class CashbackCommandBinder : GenericCommandBinder
    {
        public CashbackCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, CashbackTopic.Topic)
        {
            Bind(CashbackEvent.GetCashbackModelCommand).To<GetCashbackModelCommand>().Build();
        }
    }
}
