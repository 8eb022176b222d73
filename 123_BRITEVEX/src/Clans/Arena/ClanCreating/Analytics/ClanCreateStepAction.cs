/*
 * Lists the actions recorded on a clan-creation step: continue, back, close or create.
 */
namespace BRITEVEX.Clans.Arena.ClanCreating.Analytics
{
    public enum ClanCreateStepAction
    {
        Continue,
        Back,
        Close,
        Create
    }
}
