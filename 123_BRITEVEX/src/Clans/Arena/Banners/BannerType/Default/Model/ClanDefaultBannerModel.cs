/*
 * Model for the default clan banner. It holds a background image URL, never enables a timer and
 * reports DateTime.MaxValue as its expiration.
 */
using System;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Default.Model
{
	public class ClanDefaultBannerModel: IBannerModel
	{
		/// <summary>
		/// Holds an empty URL, for which the default banner view loads no image.
		/// </summary>
		public static readonly ClanDefaultBannerModel Empty = new ClanDefaultBannerModel(string.Empty);
		
		public readonly string BackgroundImageUrl;

		public bool IsTimerEnabled => false;

		public DateTime ExpirationDate => DateTime.MaxValue;

		public ClanDefaultBannerModel(string backgroundImageUrl)
		{
			BackgroundImageUrl = backgroundImageUrl;
		}
	}
}
