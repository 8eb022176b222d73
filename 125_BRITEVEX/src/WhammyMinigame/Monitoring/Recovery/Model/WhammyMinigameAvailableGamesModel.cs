/*
 * Turns the bonus game API description into a list of game ids. A null dto leaves GameIds as an
 * empty list, which IsEmpty reports as empty.
 */
using System.Linq;
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using Monosyne.Ext;

namespace BRITEVEX.WhammyMinigame.Monitoring.Recovery.Model
{
    public class WhammyMinigameAvailableGamesModel
    {
        public bool IsEmpty => GameIds.IsNullOrEmpty();

        public List<string> GameIds = new List<string>();

        public WhammyMinigameAvailableGamesModel(BonusGameApiDescriptionDto dto)
        {
            if (dto != null)
            {
                GameIds = dto.games.Select(g => g.gameId).ToList();
            }
        }
    }
}
