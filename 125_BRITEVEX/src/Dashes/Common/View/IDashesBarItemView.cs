/*
 * Gives an AbstractNode and an unlock animation call; GetBankScrollView returns this type.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Dashes.Common.View
{
	public interface IDashesBarItemView
	{
		void PlayUnlockAnimation();
		AbstractNode Node { get; }
	}
}
