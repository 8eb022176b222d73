/*
 * Shape of the coversConfig object asset: the list of cover entries.
 */
using System.Collections.Generic;

namespace BRITEVEX.BlastGame.Model.Dto
{
    public class BlastGameCoverParametersListDto
    {
        public List<BlastGameCoverParametersDto> covers;
    }
}
