/*
 * Fetches the current bingo indication state asynchronously as a DTO.
 */
using BRITEVEX.SlotoCardsBingo.Indication.Common.Service.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsBingo.Indication.Common.Service
{
	public interface IBingoIndicationService
	{
        Task<BingoIndicationDto> GetBingoIndicationState();
    }
}
