// The program's own binding of the regular bonus's bus commands (096's RegularBonusEventBus topic and events).
using BRITEVEX.RegularBonus.API.Events;
using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.RegularBonus.Command
{
    public class RegularBonusCommandBinder : GenericCommandBinder
    {
        public RegularBonusCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, RegularBonusEventBus.Topic)
        {
            Bind(RegularBonusEventBus.GetRegularBonus).To<GetRegularBonusCommand>().Build();
            Bind(RegularBonusEventBus.ClaimRegularBonus).To<ClaimRegularBonusCommand>().Build();
        }
    }
}
