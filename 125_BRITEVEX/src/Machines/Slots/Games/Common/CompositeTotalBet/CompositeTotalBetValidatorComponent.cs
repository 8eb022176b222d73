/*
 * Decides whether the current composite total bet may be played against the player's display
 * balance.
 */
using System;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet
{
	public class CompositeTotalBetValidatorComponent : SlotComponentBase, ICompositeTotalBetValidator
	{
		/// <summary>
		/// Despite its name this is a float tolerance of 0.00001, used for both near-equality
		/// checks below.
		/// </summary>
		private const float DoubleTolerance = 1E-05f;

		private readonly ICompositeTotalBet _compositeTotalBet;
		private readonly IBalanceProvider _balanceProvider;
		private readonly BetManager _betManager;

		public CompositeTotalBetValidatorComponent(ICompositeTotalBet compositeTotalBet, IBalanceProvider balanceProvider, BetManager betManager)
		{
			_compositeTotalBet = compositeTotalBet;
			_balanceProvider = balanceProvider;
			_betManager = betManager;
		}

		public bool IsValid()
		{
			// Valid if the balance is effectively zero, if the composite bet equals the plain
			// total bet, or if the balance covers the composite bet. Example: balance 100,
			// composite 120, total 120 is valid by the second test; with total 100 instead, 100 >=
			// 120 fails and the result is invalid.
			return Math.Abs(_balanceProvider.Balance.DisplayBalance) < DoubleTolerance ||
				   Math.Abs(_compositeTotalBet.CurrentTotalBet - _betManager.TotalBet) < DoubleTolerance ||
				   _balanceProvider.Balance.DisplayBalance >= _compositeTotalBet.CurrentTotalBet;
		}
	}
}
