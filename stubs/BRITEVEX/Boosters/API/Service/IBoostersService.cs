// Stand-in for the boosters service contract (BRITEVEX.Boosters.API.Service): reads the player's active boosters again;
// the boosters the player has, and one a purchase gave added.
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Boosters.API.Model;
using BRITEVEX.Boosters.API.Model.Boosters;

namespace BRITEVEX.Boosters.API.Service
{
    public interface IBoostersService
    {
        Task GetActiveBoosters(CancellationToken token = default);

        /// <summary>Reads the active boosters again (force: even when they were read lately).</summary>
        Task GetActiveBoosters(bool force);

        /// <summary>The boosters the player has.</summary>
        BoostersList Boosters { get; }

        /// <summary>Whether the player has a level-boom booster running.</summary>
        bool IsLevelBoomActive { get; }

        /// <summary>Adds the booster a purchase gave.</summary>
        void AddBooster(BuyBoostersResultBase result);
    }
}
