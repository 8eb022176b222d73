/*
 * Lets an object take on or release disposables such as loaded resources.
 */
using System;

namespace ContentSystem.Scenes
{
	public interface IDisposableOwner
	{
		T AddOwnership<T>(T obj)
			where T : IDisposable;

		T RemoveOwnership<T>(T obj)
			where T : IDisposable;
	}
}
