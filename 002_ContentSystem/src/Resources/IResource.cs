/*
 * A loaded value together with the content node that supplied it.
 */
using System;

namespace ContentSystem.Resources
{
	internal interface IResource<out T> : IDisposable
	{
		T Value { get; }
		ContentNode ContentNode { get; }
	}
}
