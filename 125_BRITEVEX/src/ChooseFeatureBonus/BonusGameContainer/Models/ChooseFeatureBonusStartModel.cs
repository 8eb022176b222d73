/*
 * Holds the start state plus the preview games shown before the choice; the state is passed to the
 * base constructor and also kept in State.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.ChooseFeatureBonus.BonusGameContainer.Models
{
    public class ChooseFeatureBonusStartModel : MiniGameStartModel
    {
        public ChooseFeatureBonusStartModel(MiniGameStartState state, List<PreviewGame> previewGames) : base(state)
        {
            State = state;
            PreviewGames = previewGames;
        }

        public MiniGameStartState State { get; private set; }
        public List<PreviewGame> PreviewGames { get; private set; }
    }
}
