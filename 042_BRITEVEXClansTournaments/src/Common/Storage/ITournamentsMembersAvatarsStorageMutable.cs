/*
 * Declares a write side that saves member avatar images given as a string array.
 */
namespace BRITEVEX.ClansTournaments.Common.Storage
{
    public interface ITournamentsMembersAvatarsStorageMutable
    {
        void SaveAvatarImages(string[] images);
    }
}
