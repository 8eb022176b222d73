/*
 * Holds a single string constant, the assets tag for the machine widget, so that code refers to it
 * by name.
 */
namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Config
{
    public static class ClansTournamentsMachineWidgetAssetsTag
    {
        public const string ClansTournamentsMachineWidgetTag = "clans_tournaments_machine_widget";
    }
}
