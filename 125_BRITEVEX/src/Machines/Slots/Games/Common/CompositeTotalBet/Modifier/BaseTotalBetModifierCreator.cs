/*
 * Maps a modifier type to a new total bet modifier instance.
 */
using EventBus;

namespace BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Modifier
{
	public class BaseTotalBetModifierCreator
	{
		public static ITotalBetModifier GetModifier(ModifierType type, IEventBusSubscriber subscriber)
		{
			switch(type)
			{
				case ModifierType.TotalBetModeModifier:
					return new TotalBetModeModifier(subscriber);

				case ModifierType.Default:
				// Any value other than TotalBetModeModifier, including unlisted ones, gets the
				// pass-through default modifier.
				default:
					return new DefaultTotalBetModifier();
			}
		}
	}
}
