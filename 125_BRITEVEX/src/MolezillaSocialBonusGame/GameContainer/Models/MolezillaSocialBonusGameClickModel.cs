/*
 * Wraps a round's data as a click result: the click is locked once the game is over and counts as
 * clicked otherwise.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models
{
    public class MolezillaSocialBonusGameClickModel : MiniGameClickModel
    {
        public readonly MolezillaData Data;

        public MolezillaSocialBonusGameClickModel(MolezillaData data) : base(data.GameOver ? MiniGameClickState.Locked : MiniGameClickState.Clicked)
        {
            Data = data;
        }
    }
}
