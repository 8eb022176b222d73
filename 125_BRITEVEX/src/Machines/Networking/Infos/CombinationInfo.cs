/*
 * Holds a combination's id and line id, copied from an NreCombinationInfo, together with the icon
 * list passed in. All three values are fixed at construction, and nreCombinationInfo must be
 * non-null.
 */
using System.Collections.Generic;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Networking.Infos
{
    public class CombinationInfo
    {
        public int Id { get; }
        
        public int LineId { get; }
        
        public IReadOnlyList<ReelLinePositionIconInfo> Icons { get; }

        public CombinationInfo(NreCombinationInfo nreCombinationInfo, IReadOnlyList<ReelLinePositionIconInfo> icons)
        {
            Id = nreCombinationInfo.id;
            LineId = nreCombinationInfo.lineId;
            Icons = icons;
        }
    }
}
