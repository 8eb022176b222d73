/*
 * Plays a sound when the info button is clicked. Initialize finds the sound player under the
 * map_i_btn node, attaches it to the tickable object and subscribes to the i_button click; dispose
 * undoes both.
 */
using BRITEVEX.Machines.Slots.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Machines.Games.Game493.Map
{
	public class GrizzlyKingMapButtonSoundComponent : SlotComponentBase
	{
		private SoundPlayerNode _buttonSound;
		private ButtonNode _infoButton;

		protected override void OnInitialize()
		{
			// Takes the first SoundPlayerNode under map_i_btn; indexing with [0] throws if that
			// node has none.
			_buttonSound = GameEnvironment.RootScene.FindById("map_i_btn").FindByType<SoundPlayerNode>()[0];
			GameEnvironment.TickableObject.AddChild(_buttonSound);
			_infoButton = GameEnvironment.RootScene.BfSearch<ButtonNode>("i_button");
			_infoButton.Clicked += PlayWelcomeSound;
		}

		protected void PlayWelcomeSound()
		{
			_buttonSound.Player.Play();
		}

		protected override void OnDispose()
		{
			if (_infoButton != null)
			{
				_infoButton.Clicked -= PlayWelcomeSound;
			}
			GameEnvironment.TickableObject.RemoveChild(_buttonSound);
			base.OnDispose();
		}
	}
}
