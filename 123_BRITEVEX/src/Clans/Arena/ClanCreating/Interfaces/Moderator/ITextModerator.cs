/*
 * Declares a moderator that takes a text and returns an updated text.
 */
namespace BRITEVEX.Clans.Arena.ClanCreating.Interfaces.Moderator
{
    public interface ITextModerator
    {
        string UpdateText(string text);
    }
}
