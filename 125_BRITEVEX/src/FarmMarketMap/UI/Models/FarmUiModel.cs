/*
 * The aggregate FarmUiModelBuilder returns: the dog, barns keyed by group index 1 to 4, general
 * flags, idle animation names and the just-completed item.
 */
using System.Collections.Generic;
using BRITEVEX.ProgressMap.Dto;

namespace BRITEVEX.FarmMarketMap.UI.Models
{
    public class FarmUiModel
    {
        public readonly DogUiModel Dog;
        public readonly Dictionary<int, BarnUiModel> Barns;
        public readonly FarmUiGeneral General;
        public readonly List<string> IdleAnimations;
        /// <summary>
        /// Null unless the just-finished item was confirmed as successfully completed.
        /// </summary>
        public readonly MapItemDto JustCompleted;

        public FarmUiModel(DogUiModel dog, Dictionary<int, BarnUiModel> barns, FarmUiGeneral general, List<string> idleAnimations, MapItemDto justCompleted)
        {
            Dog = dog;
            Barns = barns;
            General = general;
            IdleAnimations = idleAnimations;
            JustCompleted = justCompleted;
        }
    }
}
