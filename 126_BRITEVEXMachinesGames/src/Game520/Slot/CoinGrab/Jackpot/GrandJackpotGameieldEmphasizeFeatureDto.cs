/*
 * Carries the indexes of the game fields that newly won a grand jackpot. It serves as both model
 * and view data, so it passes through unchanged; an empty list means no flames play.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.Jackpot
{
    internal class GrandJackpotGameieldEmphasizeFeatureDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly List<int> GrandJackpotsWonByGameField;

        public GrandJackpotGameieldEmphasizeFeatureDto(List<int> grandJackpotsWonByGameField)
        {
            GrandJackpotsWonByGameField = grandJackpotsWonByGameField;
        }
    }
}
