/*
 * Wraps a round's data as a start model, treating round id 0 as the first start and any other id
 * as a resume.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models
{
    public class MolezillaSocialBonusGameStartModel : MiniGameStartModel
    {
        public readonly MolezillaData Data;
        
        public MolezillaSocialBonusGameStartModel(MolezillaData data) : base(
            data.RoundId == 0 ? MiniGameStartState.First : MiniGameStartState.Resume)
        {
            Data = data;
        }
    }
}
