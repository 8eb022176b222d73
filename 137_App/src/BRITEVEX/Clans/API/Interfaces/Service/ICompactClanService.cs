// The player's clan summary, with avatars of the given size.
using System.Threading.Tasks;
using BRITEVEX.Clans.API.Model;
using Monosyne;

namespace BRITEVEX.Clans.API.Interfaces.Service
{
    public interface ICompactClanService
    {
        Task<CompactClanModel> GetCompactClanModel(Size avatarSize);
    }
}
