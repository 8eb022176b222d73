/*
 * Names four states an animation action moves through, from None to Disposed.
 */
namespace BRITEVEX.AnimationActions
{
	public enum AnimationActionState
	{
		None,
		Started,
		Finished,
		Disposed
	}
}
