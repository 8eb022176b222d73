/*
 * Holds the start data for the pick bonus: the list of items already picked and the bonus info,
 * added to the start state kept by the base model.
 */
using System.Collections.Generic;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MatchThreeRapidChili.BonusGameContainer.Models
{
    public class RapidChiliStartModel : MiniGameStartModel
    {
        public List<RapidChiliJackpotItem> PickedItems;
        public BonusGameInfoData Info;
        public RapidChiliStartModel(
            MiniGameStartState state,
            List<RapidChiliJackpotItem> pickedItems,
            BonusGameInfoData info
        )
            : base(state)
        {
            PickedItems = pickedItems;
            Info = info;
        }
    }
}
