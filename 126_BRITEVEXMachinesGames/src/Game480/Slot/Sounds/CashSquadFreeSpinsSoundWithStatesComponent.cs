/*
 * Runs the free-spins background sound. It picks a per-engine sound object when the response
 * carries a free-spin mode, and it reacts to two simple events that start or stop that sound.
 * CreateBgSoundForGameEngine fills _bgSoundObject and _bgSound, which the other methods then end
 * or restore.
 */
using System.Linq;
using Core.Controllers.Infra.Events;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FreeSpins;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game480.Slot.Sounds
{
	public class CashSquadFreeSpinsSoundWithStatesComponent : CashSlotFreeSpinsSoundWithStatesComponent
	{
		protected override void CreateBgSound()
		{
			// With mode id -1 the base sound is created; any other id goes through the engine
			// lookup.
			if (CurrentResponse.FreeSpinModeId == -1)
			{
				base.CreateBgSound();
			} else
			{
				CreateBgSoundForGameEngine(CurrentResponse.FreeSpinModeId);
			}
		}

		protected override bool ShouldRestoreBackgroundSound()
		{
			return new IsFreeSpinsDetectorCommand(CurrentResponse, PreviousResponse).GetCommandResult() ||
			       (CurrentResponse.Respin.WasLastRespin && CurrentResponse.Spin.NextSpinWillBeFreeSpin);
		}

		protected override bool HandleEvent(IEvent e)
		{
			if (SimpleEventWithId.IsSimpleEvent(e, "PlayFreeSpinBackgroundSoundEvent"))
			{
				// Any existing sound is ended first, so the replacement does not overlap it.
				if (_bgSound != null)
				{
					EndBgSound();
				}

				CreateBgSoundForGameEngine(CurrentResponse.FreeSpinModeId);
				RestoreBackgroundSound();
				return false;
			}
			
			if (SimpleEventWithId.IsSimpleEvent(e, "StopFreeSpinBackgroundSoundEvent"))
			{
				EndBgSound();
				return false;
			}

			return base.HandleEvent(e);
		}

		private void CreateBgSoundForGameEngine(int freeSpinModeId)
		{
			var engine = CashSquadConstants.EngineByFsModeId[freeSpinModeId];
			// Engine 4 selects reels_free_spin_4, and First throws if that node holds no
			// SoundPlayerNode.
			var soundObjectName = $"reels_free_spin_{engine}";
			_bgSoundObject = GameEnvironment.RootScene.BfSearch<ControlNode>(soundObjectName);
			_bgSound = _bgSoundObject.FindByType<SoundPlayerNode>().First();
			_bgSound.Player.Looping = true;
		}
	}
}
