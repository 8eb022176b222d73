/*
 * Shared podium constants: a draw order and the fraction of viewport height given to the podium's
 * big part.
 */
namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll
{
    public class TournamentsScrollConfig
    {
        public const int PodiumDrawOrder = 100;
        public const float PodiumViewportHeightBigPartPercent = 0.65f;
    }
}
