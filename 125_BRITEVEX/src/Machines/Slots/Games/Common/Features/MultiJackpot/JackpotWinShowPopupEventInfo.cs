/*
 * Carries the multi-jackpot model DTO to the popup that shows a jackpot win, keeping it in a
 * read-only field.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.MultiJackpot
{
    public class JackpotWinShowPopupEventInfo : IShowPopupEventInfo
    {
        public readonly MultiJackpotModelDto ModelDto;
        public JackpotWinShowPopupEventInfo(MultiJackpotModelDto modelDto)
        {
            ModelDto = modelDto;
        }
    }
}
