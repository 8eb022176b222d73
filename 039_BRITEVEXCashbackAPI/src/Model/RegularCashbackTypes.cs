/*
 * Lists regular cashback variants; Unknown has the value 0 and is a different value from None.
 */
namespace BRITEVEX.Cashback.API.Model
{
    public enum RegularCashbackTypes
    {
        Unknown,
        Club,
        ClubTwoPasses,
        ClubVip,
        Vip,
        None,
        PrasInClub,
        TwoPasses,
        PrasInClubCashback,
        PrasCashback
    }
}
