/*
 * Both calls return a BingoIntroductionStateDto, whereas
 * IBingoBoardInteractor.IsIntroductionScreenSeen returns a plain bool.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.Service
{
    public interface IBingoIntroductionScreenService
    {
        Task<BingoIntroductionStateDto> IsIntroductionScreenSeen();
        Task<BingoIntroductionStateDto> SetIntroductionScreenSeen();
    }
}
