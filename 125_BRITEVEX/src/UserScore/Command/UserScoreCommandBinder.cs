/*
 * Binds the "UpdateBalance" command name, under the "UserScoreService" name given to the base
 * binder, to UpdateBalanceCommand.
 */
using BRITEVEX.EventBusExtensions.Commands;
using EventBus;

namespace BRITEVEX.UserScore.Command
{
    public class UserScoreCommandBinder : GenericCommandBinder
    {
        public UserScoreCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, "UserScoreService")
        {
            Bind("UpdateBalance")
                .To<UpdateBalanceCommand>().Build();
        }
    }
}
