/*
 * Declares read access to member avatar images as a string array.
 */
namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public interface ITournamentsMembersAvatarsStorage
    {
        string[] GetAvatarImages { get; }
    }
}
