/*
 * Balance component whose balance additions depend on reels-jackpot feature data. Every event
 * refreshes FeaturesEventDto through GetFeatureDtoFromEventCommand, which also receives the
 * previous value, before the base handles the event. AddBalance then wraps the base update in a
 * conditional command keyed on whether a collected "Reels Jackpot" exists, using the latest
 * feature data seen.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.AutofacExtensions.Factories;
using SlotBetManager = BRITEVEX.Machines.BetManager;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelsJackpot
{
    public class ReelsJackpotBalanceComponent : BalanceComponent
    {
        protected FeaturesEventDto FeaturesEventDto;

        public ReelsJackpotBalanceComponent(IUserInfoService userInfoService, IBalanceProvider balanceProvider, SlotBetManager betManager, ICommandFactory commandFactory)
            : base(userInfoService, balanceProvider, betManager, commandFactory)
        {
        }

        protected override bool HandleEvent(IEvent e)
        {
            // Runs for every event, ahead of the base handler, so the base reacts with feature
            // data already updated from that event.
            FeaturesEventDto = new GetFeatureDtoFromEventCommand(e, FeaturesEventDto).GetCommandResult<FeaturesEventDto>();
            return base.HandleEvent(e);
        }

        protected override void AddBalance(SpinResponseEx current, SpinResponseEx previous)
        {
            // One action slot is null and the other defers the base update in a lambda capturing
            // current and previous, so whether the balance is added depends on the jackpot check.
            var command = new ConditionalRunActionCommand(new CheckIfCollectedJackpotExistsCommand(FeaturesEventDto.GetFeatureBuilderInfo("Reels Jackpot")), null, () => base.AddBalance(current, previous));
            command.Execute();
        }
    }
}
