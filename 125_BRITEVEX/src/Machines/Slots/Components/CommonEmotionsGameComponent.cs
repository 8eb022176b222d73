/*
 * Sets up an emotions component with multiplier 3, sounds from slot/sounds/sounds.object and the
 * emotion root node.
 */
using Monosyne;
using BRITEVEX.Machines.Slots.Components.SmallReels;

namespace BRITEVEX.Machines.Slots.Components
{
	public class CommonEmotionsGameComponent: EmotionsGameComponent
	{
		public CommonEmotionsGameComponent(Game game, BetManager betManager)
			: base(game, betManager)
		{
			Multiplier = 3;
		}

		protected override string Path
		{
			get { return "slot/sounds/sounds.object"; }
		}

		/// <summary>
		/// Replaces the base initialization instead of extending it.
		/// </summary>
		protected override void OnInitialize()
		{
			InitEmotionsRoot("emotion");
		}
	}
}
