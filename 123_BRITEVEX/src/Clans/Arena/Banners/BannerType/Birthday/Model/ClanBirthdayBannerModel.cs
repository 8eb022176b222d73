/*
 * Immutable data for one birthday banner: background image URL, clan name and age in years. The
 * banner has no timer and never expires. The provider compares its result against the shared Empty
 * instance by reference.
 */
using System;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.Model
{
    public class ClanBirthdayBannerModel : IBannerModel
    {
        public static readonly ClanBirthdayBannerModel Empty = new ClanBirthdayBannerModel(string.Empty, string.Empty, 0);

        public readonly string BackgroundImageUrl;
        public readonly string ClanName;
        public readonly int BirthdayYears;

        public bool IsTimerEnabled => false;
        public DateTime ExpirationDate => DateTime.MaxValue;

        public ClanBirthdayBannerModel(string backgroundImageUrl, string clanName, int birthdayYears)
        {
            BackgroundImageUrl = backgroundImageUrl;
            ClanName = clanName;
            BirthdayYears = birthdayYears;
        }
    }
}
