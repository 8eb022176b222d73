/*
 * Maps album ids to the remote asset tags that must be loaded for that album, next to a common tag
 * used for all albums.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Loading.Interactor
{
	using System.Collections.Generic;

	internal static class GalleryAssetsTags
	{
		/// <summary>
		/// Returns the tag array for a listed album id or null for any other; for example, 14
		/// yields the album_13 tag and 12 yields null, which the loader treats as no extra assets.
		/// </summary>
		public static string[] GetAssetsForAlbum(int albumId)
		{
			string[] collectionTags;
			return _albumSpecificTags.TryGetValue(albumId, out collectionTags) ? collectionTags : null;
		}

		/// <summary>
		/// Several neighbouring ids share one tag, so both albums of such a pair load the same
		/// assets.
		/// </summary>
		private static readonly Dictionary<int, string[]> _albumSpecificTags = new Dictionary<int, string[]>
		{
			{ 13, new[] { "slotocardsv2_album_13" } },
			{ 14, new[] { "slotocardsv2_album_13" } },
			{ 15, new[] { "slotocardsv2_album_15" } },
			{ 16, new[] { "slotocardsv2_album_16" } },
			{ 17, new[] { "slotocardsv2_album_16" } },
			{ 18, new[] { "slotocardsv2_album_18" } },
			{ 19, new[] { "slotocardsv2_album_20" } },
			{ 20, new[] { "slotocardsv2_album_20" } },
			{ 21, new[] { "slotocardsv2_album_22" } },
			{ 22, new[] { "slotocardsv2_album_22" } },
			{ 23, new[] { "slotocardsv2_album_23" } },
			{ 24, new[] { "slotocardsv2_album_25" } },
			{ 25, new[] { "slotocardsv2_album_25" } },
			{ 26, new[] { "slotocardsv2_album_26" } },
			{ 27, new[] { "slotocardsv2_album_28" } },
			{ 28, new[] { "slotocardsv2_album_28" } },
		    { 29, new[] { "slotocardsv2_album_30" } },
			{ 30, new[] { "slotocardsv2_album_30" } },
		};

		public const string AlbumsCommonTag = "slotocardsv2_album";
	}
}
