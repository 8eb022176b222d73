/*
 * Declares an async fetch of achievement info DTOs for an array of ids.
 */
using System.Threading.Tasks;
using BRITEVEX.Achievements.Model;



namespace BRITEVEX.Achievements.API
{
    public interface IAchievementsApi
    {
        Task<AchievementsInfoDto[]> GetAchievementsInfo(string[] ids);
    }
}
