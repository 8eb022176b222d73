/*
 * Holds back the spin win when the response carries the wild feature, and credits it on the
 * following stop or idle transition. The flag is cleared at each request start. When a request
 * ends with the wild feature present, SetBalanceOnWild stores the win amount. While the flag is
 * set, AddBalance drops any amount equal to the stored win and passes all others. Any of eight
 * transitions then credits the stored amount once and clears the flag.
 */
using System;
using Monosyne.Events;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Game297.Slot
{
	internal class KingGoldBalanceComponent : BalanceComponent
	{
		private double _amountOnWild;
		private bool _isWild;

		public KingGoldBalanceComponent(IUserInfoService userInfoService, IBalanceProvider balanceProvider, BetManager betManager, ICommandFactory commandFactory)
			: base(userInfoService, balanceProvider, betManager, commandFactory)
		{
		}

		protected override void OnInitialize()
		{
			// Runs before the base setup and clears the flag on every new request.
			StateMachine.BeginMakeRequest.Entering += () => { _isWild = false; };
			base.OnInitialize();
		}

		protected override void OnStart()
		{
			base.OnStart();

			StateMachine.MakeRequest.ParamedExited += SetBalanceOnWild;
			StateMachine.RegularSpinToIdle.Triggered += AddWildBalance;
			StateMachine.StopToBeginFreeSpin.Triggered += AddWildBalance;
			StateMachine.StopToFreeSpin.Triggered += AddWildBalance;
			StateMachine.StopToBeginGiftSpin.Triggered += AddWildBalance;
			StateMachine.StopToGiftSpin.Triggered += AddWildBalance;
			StateMachine.StopToBonus.Triggered += AddWildBalance;
			StateMachine.StopToEndFreeSpin.Triggered += AddWildBalance;
			StateMachine.StopToEndGiftFreeSpin.Triggered += AddWildBalance;
			_isWild = false;
		}

		protected override void AddBalance(double amount)
		{
			if (!_isWild)
			{
				base.AddBalance(amount);
				return;
			}

			// A win of 12.5 is held, so AddBalance(12.5) is dropped and AddBalance(3) goes
			// through; the tolerance covers floating-point drift.
			if (Math.Abs(amount - _amountOnWild) > 0.00001f)
			{
				base.AddBalance(amount);
			}
		}

		private void AddWildBalance(Event e)
		{
			// Checking the flag first means only the first transition after a wild spin credits
			// the amount.
			if (_isWild)
			{
				base.AddBalance(_amountOnWild);
				_isWild = false;
			}
		}

		private void SetBalanceOnWild(SpinResponseEx current, SpinResponseEx previous)
		{
			if (KingGoldHelper.GetWildFeatureIndex(current.ViewReels, Params.WildIcons) >= 0)
			{
				_isWild = true;
				_amountOnWild = current.WinAmount;
			}
		}

		protected override void OnStop()
		{
			base.OnStop();

			StateMachine.MakeRequest.ParamedExited -= SetBalanceOnWild;

			StateMachine.RegularSpinToIdle.Triggered -= AddWildBalance;
			StateMachine.StopToBeginFreeSpin.Triggered -= AddWildBalance;
			StateMachine.StopToFreeSpin.Triggered -= AddWildBalance;
			StateMachine.StopToBeginGiftSpin.Triggered -= AddWildBalance;
			StateMachine.StopToGiftSpin.Triggered -= AddWildBalance;
			StateMachine.StopToBonus.Triggered -= AddWildBalance;
			StateMachine.StopToEndFreeSpin.Triggered -= AddWildBalance;
			StateMachine.StopToEndGiftFreeSpin.Triggered -= AddWildBalance;
		}
	}
}
