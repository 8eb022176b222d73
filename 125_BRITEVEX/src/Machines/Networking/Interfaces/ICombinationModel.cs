/*
 * Read access to winning combinations: all of them, those of one feature type, the coins for a set
 * of combination ids, and a HasCombination flag.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Networking.Interfaces
{
    public interface ICombinationModel
    {
        IEnumerable<CombinationInfo> GetAll();
        double GetCoinsByCombinationIds(params int[] combinationIds);
        IEnumerable<CombinationInfo> GetAllByWinTypes(FeaturesType winType);
        bool HasCombination { get; }
    }
}
