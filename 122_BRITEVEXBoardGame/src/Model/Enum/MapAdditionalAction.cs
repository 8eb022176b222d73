/*
 * Extra map actions; Unlock has the same value as WithUnlockAnimation.
 */
namespace BRITEVEX.BoardGame.Model.Enum
{
	public enum MapAdditionalAction
	{
		Nothing,
		WithUnlockAnimation,
		Unlock = WithUnlockAnimation
	}
}
