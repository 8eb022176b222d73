/*
 * Starts the out-of-coins flow for composite bets and returns its task. The flow gets this
 * component, the composite form of the bet manager's minimum total bet, a fixed true flag and the
 * component's Scope, and runs through a generic command proxy under the "PlayOnLowBet" and
 * "RunOutOfCoinsCompositeBet" names.
 */
using System.Threading.Tasks;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Machines.PlayOnLowBet.Params;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet
{
	public class CompositeTotalBetShowLowBalancePopupComponent : SlotComponentBase, ICompositeTotalBetShowLowBalancePopup
	{
		private readonly BetManager _betManager;
		private readonly ICompositeTotalBet _compositeTotalBet;
		private readonly GenericCommandProxy _commandProxy;

		public CompositeTotalBetShowLowBalancePopupComponent(BetManager betManager, ICompositeTotalBet compositeTotalBet, GenericCommandProxy commandProxy)
		{
			_betManager = betManager;
			_compositeTotalBet = compositeTotalBet;
			_commandProxy = commandProxy;
		}

		public Task ShowPopup()
		{
			var parameters = new OutOfCoinsFlowParams(
				this,
				_compositeTotalBet.GetCompositeTotalBet(_betManager.MinTotalBet),
				true,
				Scope
			);

			var command = _commandProxy.Execute<OutOfCoinsFlowParams>(
				"PlayOnLowBet",
				"RunOutOfCoinsCompositeBet",
				parameters
			);

			// The task is returned without awaiting, so the caller decides when to wait for the
			// popup flow to finish.
			return command;
		}
	}
}
