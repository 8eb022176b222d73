/*
 * Makes the end-of-free-spins popup show at most once per request, with a pause first when the
 * wild feature is present. The flag resets when a request begins. On EndOfFreeSpins entering with
 * the wild feature, it sets the flag, waits blink duration × blink iterations during free spins,
 * then shows the popup. The overridden entry shows the popup only if the flag is still clear.
 */
using Monosyne;
using Monosyne.Ext;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;

namespace BRITEVEX.Machines.Slots.Games.Game297.Slot
{
	internal class KingGoldEndFreespinPopupComponent : EndFreespinPopupComponent
	{
		private bool _wasPopupShown;

		public KingGoldEndFreespinPopupComponent(EndFreespinPopupComponentHolder componentHolder)
			: base(componentHolder)
		{ }

		protected override void OnStart()
		{
			StateMachine.BeginMakeRequest.Entering += OnBeginMakeRequestEntering;
			StateMachine.EndOfFreeSpins.ParamedEntering += OnEndOfFreeSpinsEntering;
			base.OnStart();
		}

		protected override void OnStop()
		{
			StateMachine.BeginMakeRequest.Entering -= OnBeginMakeRequestEntering;
			StateMachine.EndOfFreeSpins.ParamedEntering  -= OnEndOfFreeSpinsEntering;
			base.OnStop();
		}

		private void OnBeginMakeRequestEntering()
		{
			_wasPopupShown = false;
		}

		private async void OnEndOfFreeSpinsEntering(SpinResponseEx current, SpinResponseEx previous)
		{
			if (KingGoldHelper.GetWildFeatureIndex(current.ViewReels, Params.WildIcons) >= 0 && !_wasPopupShown)
			{
				// The flag is set before the await, so a call to the override during the wait
				// shows nothing.
				_wasPopupShown = true;
			    if (GameEnvironment.SlotState.IsFreespins)
			    {
			        await GameTimer.Wait(GameEnvironment.GameConfig.FreeSpinConfig.BlinkDuration *
			                             GameEnvironment.GameConfig.FreeSpinConfig.BlinkIterations, Scenes.ReelScene.GetFramePulse());
			    }
				// Calls the base directly, going past the flag check in the override.
				base.OnEndOfFreeSpinsEntered(current, previous);
			}
		}

		protected override void OnEndOfFreeSpinsEntered(SpinResponseEx current, SpinResponseEx previous)
		{
			if (!_wasPopupShown)
			{
				_wasPopupShown = true;
				base.OnEndOfFreeSpinsEntered(current, previous);
			}
		}
	}
}
