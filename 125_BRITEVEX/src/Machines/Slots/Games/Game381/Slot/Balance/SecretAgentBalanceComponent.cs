/*
 * Balance component that records the FeaturesEventDto carried by each handled event. When the
 * spin's balance is added, it uses that DTO to decide, based on whether StackWildMultiplierFeature
 * is available, whether the base balance update runs.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;


namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.Balance
{
	public class SecretAgentBalanceComponent : BalanceComponent
	{
		private FeaturesEventDto _featuresEventDto;

		public SecretAgentBalanceComponent(IUserInfoService userInfoService, IBalanceProvider balanceProvider,
			BetManager betManager, ICommandFactory commandFactory)
			: base(userInfoService, balanceProvider, betManager, commandFactory) { }

		protected override bool HandleEvent(IEvent e)
		{
			// The DTO is refreshed before base handling, so AddBalance sees the one from the event
			// being handled. The previous value is passed into the command along with the event.
			_featuresEventDto = new GetFeatureDtoFromEventCommand(e, _featuresEventDto).GetCommandResult();
			return base.HandleEvent(e);
		}

		protected override void AddBalance(SpinResponseEx current, SpinResponseEx previous)
		{
            // The predicate, a null action and a lambda calling base.AddBalance are handed to
            // ConditionalRunActionCommand, which is executed at once, so the base update depends
            // on that availability check.
            new ConditionalRunActionCommand(
                new IsFeatureAvailableByIdCommand(_featuresEventDto, "StackWildMultiplierFeature"),
				null,
				() => base.AddBalance(current, previous)).Execute();
		}
	}
}
