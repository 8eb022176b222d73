using System;
using BRITEVEX.HeroGameCore.Api.Model;

namespace BRITEVEX.PuzzleCardGame.API.HeroGame.Model
{
    /// <summary>
    /// A hero game of the puzzle card game as its heroes service gives it (the hero game core's info).
    /// </summary>
    public class HeroGameInfoModel : HeroGameInfo
    {
        public HeroGameInfoModel(int id, int albumId, string gameType, HeroAvailability availability, DateTime activationTime,
            bool activatable, bool isInCooldown)
            : base(id, albumId, gameType, availability, activationTime, activatable, isInCooldown)
        {
        }
    }
}
