/*
 * Plays a background sound node chosen by SoundId. The node is resolved in OnInitialize, added to
 * the tickable object and played in OnStart, then stopped and removed in OnStop. Simple events
 * with the ids PauseBackgroundSound and ResumeBackgroundSound pause and resume it. SoundId
 * therefore has to be set before initialization.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components;
using System.Linq;
using Core.Controllers.Infra.Events;
using BRITEVEX;
using Monosyne.Ext;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	public class BackgroundSoundComponent : SlotComponentBase
	{
		protected SoundPlayerNode BackgroundSound;
		public string SoundId { protected get; set; }

		protected override void OnInitialize()
		{
			base.OnInitialize();

			SetBackgroundSound();
		}

		protected override bool HandleEvent(IEvent e)
		{
			if (e is SlotEventDispatcher.SimpleEventWithId)
			{
				var id = ((SlotEventDispatcher.SimpleEventWithId)e).Id;

				if (id.Equals("PauseBackgroundSound"))
				{
					PauseBackgroundSound();
				}
				else if (id.Equals("ResumeBackgroundSound"))
				{
					ResumeBackgroundSound();
				}

				// Every SimpleEventWithId returns false here, whatever its id, and never reaches
				// the base handler.
				return false;
			}

			return base.HandleEvent(e);
		}

		protected override void OnStart()
		{
			base.OnStart();
			StartBackgroundSound();
		}

		protected override void OnStop()
		{
			StopBackgroundSound();
			base.OnStop();
		}

		protected virtual SoundPlayerNode GetBackgroundSound(AbstractNode sounds)
		{
			// When the found node is not itself a sound player, its first SoundPlayerNode
			// descendant is used instead.
			var foundNode = sounds.BfSearch(SoundId);
			var result = foundNode as SoundPlayerNode;
			if (result == null)
			{
				result = foundNode.FindByType<SoundPlayerNode>().FirstOrDefault();
			}
			return result;
		}

		protected virtual void SetBackgroundSound()
		{
			BackgroundSound = GetBackgroundSound(GameEnvironment.Sounds);
		}

		protected void PauseBackgroundSound()
		{
			BackgroundSound.Player.Pause();
		}

		protected void ResumeBackgroundSound()
		{
			BackgroundSound.Player.Resume();
		}

		protected void StartBackgroundSound()
		{
			// The node joins the tickable object before it plays and leaves it only after
			// StopBackgroundSound stops it.
			GameEnvironment.TickableObject.AddChild(BackgroundSound);
			BackgroundSound.Player.Play();
		}

		protected void StopBackgroundSound()
		{
			BackgroundSound.Player.Stop();
			GameEnvironment.TickableObject.RemoveChild(BackgroundSound);
		}
	}
}
