// What a clan's name, description and a clan search may hold (123's text fields strip what this pattern matches):
// letters, digits, punctuation and spaces; symbols, emoji and control characters are taken out.
namespace BRITEVEX.Clans.Arena.ClanCreating.Settings
{
    public class ClanCreatingSettings
    {
        public const string AllowedSymbolsForCreating = @"[^\p{L}\p{N}\p{P}\p{Zs}]";
    }
}
