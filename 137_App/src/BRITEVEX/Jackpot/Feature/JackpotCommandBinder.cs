using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Jackpot.Command;
using EventBus;

namespace BRITEVEX.Jackpot.Feature
{
    /// <summary>
    /// The jackpots' commands on "BRITEVEX.Jackpots", under the names their callers send (the slot, its components and the
    /// jackpot starter); the three no caller names in the tree (JackpotEnabledForGame, IsCashlinkResponse, RestoreJackpot)
    /// are bound under their commands' names.
    /// </summary>
    public class JackpotCommandBinder : GenericCommandBinder
    {
        public JackpotCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.Jackpots")
        {
            Bind("GetJackpotEligibility").To<GetJackpotEligibilityCommand>().Build();
            Bind("GetJackpotGame").To<GetJackpotGameInfoCommand>().Build();
            Bind("StartJackpotRequestor").To<StartJackpotRequestorCommand>().Build();
            Bind("StopJackpotRequestor").To<StopJackpotRequestorCommand>().Build();
            Bind("RunJackpotMinigame").To<RunJackpotMinigameCommand>().Build();
            Bind("CreateJackpotMinigame").To<CreateJackpotMinigameCommand>().Build();
            Bind("ShowCashLinkWinPopup").To<ShowCashLinkWinPopupCommand>().Build();
            Bind("RestoreJackpot").To<RestoreJackpotCommand>().Build();
            Bind("JackpotEnabledForGame").To<JackpotEnabledForGameCommand>().Build();
            Bind("IsCashlinkResponse").To<IsCashlinkResponseCommand>().Build();
        }
    }
}
