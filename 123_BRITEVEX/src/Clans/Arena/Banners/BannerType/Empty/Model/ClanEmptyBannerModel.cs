/*
 * Data model for the empty clan banner, with no timer and an expiration of DateTime.MaxValue.
 */
using System;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Empty.Model
{
	public class ClanEmptyBannerModel: IBannerModel
	{
		public bool IsTimerEnabled => false;

		public DateTime ExpirationDate => DateTime.MaxValue;
	}
}
