/*
 * Orders a list of external bonus game infos and returns a list.
 */
using System.Collections.Generic;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Detectors.Sorter.Contract
{
    public interface IBonusGameListSorter
    {
        List<NreExternalGameInfo> Sort(List<NreExternalGameInfo> bonusList);
    }
}
