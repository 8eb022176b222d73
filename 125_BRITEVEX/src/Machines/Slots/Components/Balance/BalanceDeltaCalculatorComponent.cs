/*
 * Keeps the real balance in step with spin responses by passing a new balance and a win delta to
 * IBalance through its silent setter. Regular spins go through CalculateBalance, whose delta comes
 * from the overridable Delta. Scatter mini-games go through CalculateScatterBalance, with a delta
 * picked by one of the ScatterWinSource selectors. The end of a mini-game core arrives as a
 * slot-state event. Every path ends in SetRealBalanceSilent, which drops a delta that counts as
 * insignificant.
 */
using Core.Controllers.Infra.Events;
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.SlotEventDispatcher.EventData;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using System;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Components.Balance
{
	public class BalanceDeltaCalculatorComponent : SlotComponentBase
	{
		private readonly IBalance _balance;
		private readonly IUserInfoService _userInfoService;

		public BalanceDeltaCalculatorComponent(IBalance balance, IUserInfoService userInfoService)
		{
			_balance = balance;
			_userInfoService = userInfoService;
		}

		protected override bool HandleEvent(IEvent e)
		{
			var slotStateEvent = e as SlotStateBaseEvent;
			// Only the mini-game-core-ended event is acted on; every event, this one included,
			// still goes on to the base handler.
			if (slotStateEvent != null && slotStateEvent.Id == SlotEvent.MiniGameCoreEndedEventId)
			{
				var totalWin = 0.0;
				DoubleEventData doubleEventData;
				// When the event carries no double payload the win stays 0, so the response
				// balance is set with no delta.
				if(SimpleEventWithId.TryGetSimpleEventData(e, SlotEvent.MiniGameCoreEndedEventId, out doubleEventData))
				{
					totalWin = doubleEventData.Value;
				}
				CalculateBalanceAfterMiniGameCoreEnd(slotStateEvent.CurrentResponse, totalWin);
			}
			return base.HandleEvent(e);
		}
		
		private void CalculateBalanceAfterMiniGameCoreEnd(SpinResponseEx response, double totalWin)
		{
			if (response == null)
			{
				return;
			}
			// The mini-game win is added on top of the response balance: a balance of 100 and a
			// win of 25 set 125 with delta 25.
			SetRealBalanceSilent(response.UserStatus.Balance + totalWin, totalWin);
		}

		public void CalculateBalance(SpinResponseEx response)
		{
			if (response == null)
			{
				return;
			}
			var delta = Delta(response);
			SetRealBalanceSilent(response.UserStatus.Balance, delta);
		}

		/// <summary>
		/// The default delta is the spin's WinAmount; subclasses override it to report a different
		/// win while the balance still comes from the response.
		/// </summary>
		protected virtual double Delta(SpinResponseEx response)
		{
			return response.WinAmount;
		}

		public void CalculateScatterBalance(SpinMiniGameWinResponse response, Func<SpinMiniGameWinResponse, double> winAmountSource)
		{
			if (response == null)
			{
				return;
			}
			var delta = winAmountSource.Invoke(response);
			// Without UserStatus the new balance is the current real balance plus the delta,
			// because the conditional binds looser than the addition: a balance of 200 and a delta
			// of 30 give 230.
			SetRealBalanceSilent(response.UserStatus != null ? response.UserStatus.Balance : _balance.RealBalance + delta, delta); 
		}

		protected void SetRealBalanceSilent(double balance, double delta)
		{
			// A delta counted as insignificant under the 0.01 tolerance is not passed on, so only
			// the balance is set.
			if (delta.IsInsignificant(0.01))
			{
				_balance.SetRealBalanceSilent(balance);
				return;
			}
			_balance.SetRealBalanceSilent(balance, delta);
		}
	}

	public static class ScatterWinSource
	{
		public static double AllValues(SpinMiniGameWinResponse response)
		{
			if( response.PossibleWins == null)
			{
				return 0;
			}
			// Adds every possible win; a null list counts as 0.
			return response.PossibleWins.Sum();
		}

		public static Func<SpinMiniGameWinResponse, double> Selected(int selection)
		{
			// The returned selector reads one entry by index, so selection must lie within
			// PossibleWins.
			return response => response.PossibleWins == null ? 0 : response.PossibleWins[selection];
		}

		public static Func<SpinMiniGameWinResponse, double> FreeSpins()
		{
			return null;
		}

		public static double First(SpinMiniGameWinResponse response)
		{
			if(response.PossibleWins == null)
			{
				return 0;
			}
			return response.PossibleWins[0];
		}

		public static double ProgressivePool(SpinMiniGameWinResponse response)
		{
			return response.ProgressivePrizePool;
		}

		public static Func<SpinMiniGameWinResponse, double> BetMultiplier(int selection, SpinResponseEx spinResponse)
		{
			// Win is the chosen feature's multiplier times total bet times lines: 3, 2 and 10 give
			// 60. The bet comes from the spin response captured here, not from the mini-game
			// response.
			return response => response.ScatterFeatures[selection].BetMultiplier * spinResponse.Bet.TotalBet * spinResponse.Bet.Lines;
		}

		public static Func<SpinMiniGameWinResponse, double> ScatterFeaturePrize(int selection, SpinResponseEx spinResponse)
		{
			// Takes the first prize value of the chosen scatter feature, or 0 when it has no
			// prizes.
			return response => response.ScatterFeatures[selection].Prizes != null && response.ScatterFeatures[selection].Prizes.Length > 0 ? response.ScatterFeatures[selection].Prizes[0].Value : 0;
		}
	}
}
