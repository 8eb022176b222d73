/*
 * Lists clan status message types: approved, rejected or kicked, with Unknown first.
 */
namespace BRITEVEX.Clans.Arena.Messages.Model
{
    public enum ClanStatusMessageType
    {
        Unknown,
        Approved,
        Rejected,
        Kicked
    }
}
