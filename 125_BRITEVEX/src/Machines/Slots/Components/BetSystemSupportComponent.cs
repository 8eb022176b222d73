/*
 * Keeps the bet manager's feature state in step with the slot's flow. When the injected bet
 * manager supports updates, Start hooks its FeaturesUpdated event, the slot state's StopFreeSpins
 * event and, depending on the machine kind, either the respin end state or the free-fall
 * regular-spin-to-idle transition. Each of these hooks ends in ActualizeFeature. During autospins,
 * a feature update that really needs actualizing also ends autospin and raises Stop. Stop detaches
 * the same set of handlers.
 */
using Monosyne.Events;
using Monosyne.Fsm;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.RespinsSlot;

namespace BRITEVEX.Machines.Slots.Components
{
	public class BetSystemSupportComponent: SlotComponentBase
	{
		#region Fields
		private readonly MachinesEventAggregator _machinesEventAggregator;

		private readonly IUpdatebleBetManager _betManager;

		private readonly bool _isInitComplete;

		/// <summary>
		/// Set once in OnInitialize. Subscribe and Unsubscribe both branch on it, so they attach
		/// and detach the same state-machine handler.
		/// </summary>
		private SmType _smtype;

		#endregion

		#region .ctor

		public BetSystemSupportComponent(MachinesEventAggregator machinesEventAggregator, BetManager betManager)
		{
			_machinesEventAggregator = machinesEventAggregator;
			_betManager = betManager as IUpdatebleBetManager;
			// True only when the bet manager passed in implements IUpdatebleBetManager; otherwise
			// Start and Stop do nothing and the component stays inert.
			_isInitComplete = _betManager != null;
		}

		#endregion

		#region Methods

		protected override void OnInitialize()
		{
			_smtype = CheckStateMachineType();
		}

		/// <summary>
		/// Respins is tested before free fall. A machine matching neither, or one whose response
		/// type is not SpinResponseEx, stays Default and gets no state-machine hook.
		/// </summary>
		private SmType CheckStateMachineType()
		{
			var retVal = SmType.Default;
			var respinGameSm = StateMachine as RespinsGameStateMachine<SpinResponseEx>;

			if (respinGameSm != null)
			{
				retVal = SmType.Respin;
				return retVal;
			}

			var freeFallGameSm = StateMachine as FreeFallSlot.FreeFallGameStateMachine<SpinResponseEx>;

			if (freeFallGameSm != null)
			{
				retVal = SmType.FreeFall;
				return retVal;
			}

			return retVal;
		}

		protected override void OnStart()
		{
			if (_isInitComplete)
			{
				Subscribe();
			}
		}

		protected override void OnStop()
		{
			if (_isInitComplete)
			{
				Unsubscribe();
			}
		}

		private void Subscribe()
		{
			SubscribeStateMachineDependency();

			_betManager.FeaturesUpdated += OnFeatureUpdated;
			GameEnvironment.SlotState.StopFreeSpins += OnFreeSpinStop;
		}

		private void Unsubscribe()
		{
			UnsubscribeStateMachineDependency();

			_betManager.FeaturesUpdated -= OnFeatureUpdated;
			GameEnvironment.SlotState.StopFreeSpins -= OnFreeSpinStop;
		}

		private void SubscribeStateMachineDependency()
		{
			if (_smtype == SmType.Respin)
			{
				var respinGameSm = (RespinsGameStateMachine<SpinResponseEx>) StateMachine;
				respinGameSm.EndOfRespins.Entered += OnEndRespin;
				return;
			}

			if (_smtype == SmType.FreeFall)
			{
				var freeFallGameSm = (FreeFallSlot.FreeFallGameStateMachine<SpinResponseEx>) StateMachine;
				freeFallGameSm.RegularSpinToIdle.Triggered += OnEndCollaps;
				return;
			}
		}

		private void UnsubscribeStateMachineDependency()
		{
			if (_smtype == SmType.Respin)
			{
				var respinGameSm = (RespinsGameStateMachine<SpinResponseEx>) StateMachine;
				respinGameSm.EndOfRespins.Entered -= OnEndRespin;
				return;
			}

			if (_smtype == SmType.FreeFall)
			{
				var freeFallGameSm = (FreeFallSlot.FreeFallGameStateMachine<SpinResponseEx>) StateMachine;
				freeFallGameSm.RegularSpinToIdle.Triggered -= OnEndCollaps;
				return;
			}
		}

		/// <summary>
		/// Runs when free spins stop and actualizes features here for every machine kind except
		/// free fall.
		/// </summary>
		private void OnFreeSpinStop(SpinResponseEx response)
		{
			if (_smtype == SmType.FreeFall)
			{
				// эта игра при единичном выигрыше повторяет после кончания свэлэнья цикл игрового спина в выгодах. 
				return;
			}

			ActualizeFeature();
		}

		private void OnEndRespin()
		{
			ActualizeFeature();
		}

		// такая же проверка реализована для autoSpins
		private void OnEndCollaps(Event e)
		{
			ActualizeFeature();
		}

		private void OnFeatureUpdated()
		{
			// Outside autospins nothing happens here; the end-of-round hooks call ActualizeFeature
			// later.
			if (GameEnvironment.SlotState.IsAutospins)
			{
				var isFeatureActualized = ActualizeFeature();
				if (isFeatureActualized)
				{
					// Autospin is ended and Stop raised only when actualizing really changed the
					// features, that is when the current features were reported unavailable.
					_machinesEventAggregator.EndAutoSpin.Raise(false);
					_machinesEventAggregator.Stop.Raise();
				}
			}
		}

		/// <summary>
		/// Returns true only when the bet manager reports the current features unavailable, after
		/// asking it to actualize them. When they are still available nothing is touched and false
		/// is returned.
		/// </summary>
		private bool ActualizeFeature()
		{
			bool featureActualized = false;

			/* if current spin has features TempEnabledModels != null, smbetmanager
			*  can't actualize SelectedBet.IsAvailable while response available.
			*
			*  IsCurrentFeaturesAvailable work with machineCurrentBetMultiplier, that we set in SetTotalBet when
			 * receive featureBet
			 */

			if (!_betManager.IsCurrentFeaturesAvailable())
			{
				_betManager.ActualizeFeatures();
				featureActualized = true;
			}

			return featureActualized;
		}

		#endregion

		private enum SmType
		{
			Default, Respin, FreeFall
		} 
	}
}
