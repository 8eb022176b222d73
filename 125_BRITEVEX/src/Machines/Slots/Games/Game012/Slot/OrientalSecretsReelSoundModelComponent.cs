namespace BRITEVEX.Machines.Slots.Games.Game012.Slot
{
	using Monosyne.Scene.V3;

	using global::ReelsEngine;

	using BRITEVEX.Machines.Slots.Components;

	/// <summary>
	/// The oriental secrets reel sound model component.
	/// </summary>
	internal class OrientalSecretsReelSoundModelComponent : ReelSoundModelComponent
	{
		/// <summary>Creates the free spin sound model.</summary>
		/// <param name="soundScene">The sound scene.</param>
		/// <returns>The Sound Model</returns>
		protected override IReelSoundModel CreateFreeSpinSoundModel(ContainerNode soundScene)
		{
			var winSound = this.GetWinSound(soundScene, GeneralWinSound);
			var anticipatorSounds = this.GetAnticipatorSounds(soundScene);
			var speedUpSound = this.GetSpeedUpSound(soundScene);
			// The first two sound slots stay null, so free spins keep only the win, anticipator
			// and speed-up sounds.
			return new DefaultReelSoundModel(null, null, winSound, anticipatorSounds, speedUpSound);
		}
	}
}
