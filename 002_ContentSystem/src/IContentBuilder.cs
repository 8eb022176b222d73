/*
 * Makes a hierarchic content manager for a storage path; Build may return null, which the
 * hierarchy builder treats as no node.
 */
using Monosyne.Content;
using Monosyne.Storage;

namespace ContentSystem
{
	public interface IContentBuilder
	{
		IHierarchicContentManager Build(IFileStorage storage, string rootPath);
		IHierarchicContentManager BuildZip(IFileStorage storage, string rootPath, string zipPath);
		IHierarchicContentManager BuildBinary(IFileStorage storage, string rootPath, string bipPath);
	}
}
