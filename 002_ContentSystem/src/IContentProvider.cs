/*
 * Declares node lookup, child providers and unloading shared by both providers, plus a separate
 * contract for registering nodes by path.
 */
using System;
using Monosyne.Content;

namespace ContentSystem
{
	public interface IContentProvider : IDisposable
	{
		bool Contains(string key);
		ContentNode Get(string key);
		IContentProvider CreateChild(string key);
		bool Unload(string key);
	}

	public interface IDymanicContentRegistrar
	{
		void RegisterContent(string path, IHierarchicContentManager contentManager);
		void UnregisterContent(string path, bool withChildren);
	}
}
