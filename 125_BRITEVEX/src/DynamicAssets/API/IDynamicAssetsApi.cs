/*
 * Fetches asset packs for the given ids, resolution, aspect ratio, server platform and application
 * version, returning an AssetPackDto array.
 */
using System.Threading.Tasks;
using SF.Common.Model;
using BRITEVEX.DynamicAssets.API.Dto;

namespace BRITEVEX.DynamicAssets.API
{
	public interface IDynamicAssetsApi
	{
		Task<AssetPackDto[]> GetAssets(string[] assetIds, int resolution, float aspectRatio, ServerPlatformType platform, string applicationVersion);
	}
}
