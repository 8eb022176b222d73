/*
 * Holds the asset tag strings for the lotto ball, the free and premium screens with their facelift
 * variants, and the lobby popups.
 */
namespace BRITEVEX.LottoBonus.Registration
{
    public class AssetsTags
    {
        public const string LottoBonusBall = "lottobonus_ball";
        public const string LottoBonusFree = "lottobonus_free";
        public const string LottoBonusFreeFaceLift = "lottobonus_free_facelift";
        public const string LottoBonusPremium = "lottobonus_premium";
        public const string LottoBonusPremiumFaceLift = "lottobonus_premium_facelift";
        public const string LottoBonusLobbyPopups = "lobby_popups";
    }
}
