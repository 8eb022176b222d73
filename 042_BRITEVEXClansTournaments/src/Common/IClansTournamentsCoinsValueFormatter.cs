/*
 * Declares a formatter that turns a double coins value into display text.
 */
namespace BRITEVEX.ClansTournaments.Common
{
    public interface IClansTournamentsCoinsValueFormatter
    {
        string Format(double coinsValue);
    }
}
