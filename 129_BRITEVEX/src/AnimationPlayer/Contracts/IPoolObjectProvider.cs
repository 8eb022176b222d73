/*
 * Covariant factory with one Create method returning a T, for pools.
 */
namespace BRITEVEX.AnimationPlayer.Contracts
{
	public interface IPoolObjectProvider<out T>
	{
		T Create();
	}
}
