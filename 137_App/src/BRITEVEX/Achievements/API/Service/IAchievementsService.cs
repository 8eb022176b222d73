using System.Threading.Tasks;
using BRITEVEX.Achievements.API.Model;

namespace BRITEVEX.Achievements.API.Service
{
    /// <summary>
    /// Achievements read by their ids from the achievements service, kept while the rule engine reports their
    /// progress. A failed read gives none.
    /// </summary>
    public interface IAchievementsService
    {
        Task<AchievementsInfoModel[]> GetAchievementsInfo(string[] ids);
    }
}
