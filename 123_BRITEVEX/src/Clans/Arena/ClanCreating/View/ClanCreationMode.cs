/*
 * Says whether the clan form creates a new clan or edits an existing one.
 */
namespace BRITEVEX.Clans.Arena.ClanCreating.View
{
    public enum ClanCreationMode
    {
        Creating,
        Editing
    }
}
