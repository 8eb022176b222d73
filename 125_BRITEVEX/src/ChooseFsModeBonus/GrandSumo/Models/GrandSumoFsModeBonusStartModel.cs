/*
 * Start model that carries a FreeSpinData dictionary. Its base list is always an empty List<int>,
 * so only the dictionary holds data passed to this constructor.
 */
namespace BRITEVEX.ChooseFsModeBonus.GrandSumo.Models
{
    #region

    using System.Collections.Generic;
    using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
    using BRITEVEX.MinigameCore.Dto;

    #endregion

    public class GrandSumoFsModeBonusStartModel : ChooseFsModeBonusStartModel
    {
        public readonly Dictionary<int, int> FreeSpinData;

        public GrandSumoFsModeBonusStartModel(MiniGameStartState state, Dictionary<int, int> data)
            : base(state, new List<int>(0)) => FreeSpinData = data;
    }
}
