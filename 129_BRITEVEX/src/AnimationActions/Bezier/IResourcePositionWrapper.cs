/*
 * Exposes one read-write Monosyne Vector2D position for whatever it wraps.
 */
using Monosyne;

namespace BRITEVEX.AnimationActions.Bezier
{
	public interface IResourcePositionWrapper
	{
		Vector2D Position { get; set; }
	}
}
