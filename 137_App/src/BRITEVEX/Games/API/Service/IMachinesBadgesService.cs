using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRITEVEX.Games.API.Service
{
    /// <summary>The machines' badges from the game settings: (machine id, badge type) pairs.</summary>
    public interface IMachinesBadgesService
    {
        Task<List<Tuple<int, string>>> GetMachinesBadges();
    }
}
