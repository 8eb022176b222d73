/*
 * Pairs a loaded value with its content node; disposing gives back one usage, which may unload
 * content.
 */
using Monosyne.Extensions;

namespace ContentSystem.Resources
{
	internal class Resource<T> : IResource<T>
	{
		public T Value { get; }
		public ContentNode ContentNode { get; }

		public Resource(T value, ContentNode contentNode)
		{
			ContentNode = contentNode;
			Value = value;
		}

		public void Dispose()
		{
			ContentNode.Dispose();
		}
	}
}
