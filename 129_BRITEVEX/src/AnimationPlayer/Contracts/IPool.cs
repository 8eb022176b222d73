/*
 * Generic pool: get an object, release it, or list objects in use.
 */
using System.Collections.Generic;

namespace BRITEVEX.AnimationPlayer.Contracts
{
	public interface IPool<T>
	{
		T Get();
		
		void Release(T poolObject);
		
		IReadOnlyList<T> GetUsedObjects();
	}
}
