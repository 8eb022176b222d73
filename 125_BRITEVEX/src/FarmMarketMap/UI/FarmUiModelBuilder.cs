/*
 * Turns a progress map model into the farm screen's UI model. Build walks the map groups once:
 * groups keyed 1 to 4 become barns, and any group holding a DOG item sets the dog. It then derives
 * the general flags, the idle animation list from the dog and barns, and the just-completed item.
 * The barn and the dog each reduce item levels, statuses and the map mode to state strings through
 * short precedence chains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.FarmMarketMap.UI.Models;
using BRITEVEX.ProgressMap.Dto;
using BRITEVEX.ProgressMap.Model;

namespace BRITEVEX.FarmMarketMap.UI
{
    public class FarmUiModelBuilder
    {
        private const int MinBarnIndex = 1;
        private const int MaxBarnIndex = 4;
        
        /// <summary>
        /// Animal-level thresholds; GetBarnAnimalsCount returns the index of the last threshold the
        /// level reaches.
        /// </summary>
        private readonly int[] _additionalItems = {0, 1, 3, 6, 10, 15};

        public FarmUiModel Build(MapModel model)
        {
            var barnDict = new Dictionary<int, BarnUiModel>();
            DogUiModel dog = null;
            
            foreach (var pair in model.Groups)
            {
                if (pair.Key >= MinBarnIndex && pair.Key <= MaxBarnIndex)
                {
                    barnDict[pair.Key] = BuildBarnModel(pair.Value.Items, model.MapMode);
                }
                
                if (pair.Value.Items.ContainsKey("DOG"))
                {
                    // Takes the group's "DOG" entry. If several groups hold "DOG", the last one
                    // visited wins.
                    dog = BuildDogModel(pair.Value.Items["DOG"], model.MapMode);
                }
            }

            var general = BuildGeneral(model);
            
            var idleAnimations = BuildIdleAnimations(dog, barnDict);

            // JustFinished is kept only when IsFinishedSuccessfully confirms it; otherwise the UI
            // model gets null.
            var justCompleted = model.JustFinished != null && IsFinishedSuccessfully(model) ? model.JustFinished : null;

            return new FarmUiModel(dog, barnDict, general, idleAnimations, justCompleted);
        }
        
        private bool IsFinishedSuccessfully(MapModel model)
        {
            var justCompleted = model.JustFinished;
            // An ANIMALS item counts as finished from the AfterMiniGame flag alone; other types
            // compare levels.
            if (justCompleted.type == "ANIMALS")
            {
                return model.AfterMiniGame;
            }

            // Success means the item's current level in All is above the level recorded in
            // JustFinished: 3 against 2 is true, 2 against 2 is false. First throws if no item in
            // All has that id.
            return model.All.First(i => i.id == justCompleted.id).level > justCompleted.level;
        }

        /// <summary>
        /// Reads dogModel.DogShown, so it needs a non-null dog. Builds animal_0 for a shown dog,
        /// then for each barn one animal_{key}_{i} per counted animal plus plant_{key} when
        /// PlantEnabled. For example, barn 2 with count 2 gives animal_2_0, animal_2_1, plant_2.
        /// </summary>
        private List<string> BuildIdleAnimations(DogUiModel dogModel, Dictionary<int, BarnUiModel> barns)
        {
            var result = new List<string>();
            if (dogModel.DogShown)
            {
                result.Add("animal_0");
            }
            foreach (var barn in barns)
            {
                for (int i = 0; i < barn.Value.BarnAnimalsCount; i++)
                {
                    result.Add($"animal_{barn.Key}_{i}");
                }
                if (barn.Value.PlantEnabled)
                {
                    result.Add($"plant_{barn.Key}");
                }
            }

            return result;
        }

        private DogUiModel BuildDogModel(MapItemDto item, MapMode mapMode)
        {
            var isDogShown = item.level > 0;
            var isProgress = item.status == "PROGRESS";
            var isSelectionMapMode = mapMode == MapMode.Selection;
            
            // Precedence: a shown dog gives dog, then PROGRESS gives load, then Selection mode
            // gives up, otherwise dis.
            var dogState = isDogShown ? "dog" : item.status == "PROGRESS" ? "load" : mapMode == MapMode.Selection ? "up" : "dis";
            // True in every case except the up state, so the dog house is enabled exactly when
            // dogState is "up".
            var dogHouseDisabled = isDogShown || isProgress || !isSelectionMapMode;

            return new DogUiModel(isDogShown, dogHouseDisabled, dogState);
        }

        private BarnUiModel BuildBarnModel(Dictionary<string, MapItemDto> items, MapMode mapMode)
        {
            // Each barn group must hold BARN, ANIMALS and UNFED_ANIMALS entries; a missing key
            // throws KeyNotFoundException.
            var isBarnIsBuilt = items["BARN"].level > 0;
            var animalsLevel = items["ANIMALS"].level;
            var isAnimalsCollected = animalsLevel > 0;
            var barnAnimalsCount = GetBarnAnimalsCount(animalsLevel);
            // Fed means UNFED_ANIMALS has reached its maxLevel, and it counts only in Selection
            // mode.
            bool isFeeded = items["UNFED_ANIMALS"].level >= items["UNFED_ANIMALS"].maxLevel && mapMode == MapMode.Selection;
            bool isCollectionMode = mapMode == MapMode.Collection;
            // Compares against default(MapMode), the enum's zero value. The result feeds
            // GetplantState's load branch.
            bool isPlantCollecting = mapMode == default(MapMode) && items["ANIMALS"].status == "PROGRESS";
            bool isCollectingUnfeed = items["UNFED_ANIMALS"].status == "PROGRESS" && isCollectionMode;
            bool ifAlreadyCollected = items["UNFED_ANIMALS"].status != "PROGRESS" && isCollectionMode;
            var isAnimalDisabled = isFeeded || ifAlreadyCollected;
            bool isSelectionMapMode = mapMode == MapMode.Selection;
            bool isBarnProgress = items["BARN"].status == "PROGRESS";
            bool isCollectingFirstBarn = items["BARN"].level == 0 && isCollectionMode;
            bool barnEnabled = isBarnIsBuilt || isBarnProgress || isCollectingFirstBarn;
            // A step is needed when animals exist, the UNFED_ANIMALS level differs from the
            // ANIMALS level (for example 1 against 3), and the barn is not fed.
            var isNeedStep = isAnimalsCollected && animalsLevel != items["UNFED_ANIMALS"].level && !isFeeded;
            var plantState = GetplantState(isAnimalsCollected, isPlantCollecting, isSelectionMapMode);
            var animalState = GetAnimalState(isBarnIsBuilt, isCollectingUnfeed, isAnimalDisabled);
            var barnState = GetBarnState(isBarnProgress, isBarnIsBuilt, isCollectingFirstBarn);
            
            // By position, isFeeded becomes FeedMeEnabled, isNeedStep becomes PlantEnabled, and
            // the negation of barnEnabled becomes BarnEnabled.
            return new BarnUiModel(isFeeded, isNeedStep, plantState, animalState, animalsLevel, barnState, !barnEnabled, barnAnimalsCount);
        }

        private FarmUiGeneral BuildGeneral(MapModel model)
        {
            var isCollectionMode = model.MapMode == MapMode.Collection;
            // Selling needs a map outside Collection mode and at least one active SELL_FARM
            // action.
            var isFarmSellEnabled = !isCollectionMode && model.Actions.Any(action => action.active && action.type == "SELL_FARM");
            var moleChooseEnabled = !isCollectionMode;
            
            // In Collection mode only the close button is on; outside it, mole choice and the
            // title are on and the close button is off.
            return new FarmUiGeneral(moleChooseEnabled, isCollectionMode, isFarmSellEnabled, !isCollectionMode);
        }

        /// <summary>
        /// The second parameter receives isPlantCollecting. Precedence: no animals gives default,
        /// then load, then up in Selection mode, otherwise dis.
        /// </summary>
        private string GetplantState(bool isAnimalsCollected, bool isCollectionMode, bool isSelectionMapMode)
        {
            if (!isAnimalsCollected)
            {
                return "default";
            }

            if (isCollectionMode)
            {
                return "load";
            }

            if (isSelectionMapMode)
            {
                return "up";
            }

            return "dis";
        }

        private string GetAnimalState(bool isBarnIsBuilt, bool isCollectingUnfeed, bool isAnimalDisabled)
        {
            if (!isBarnIsBuilt)
            {
                return "default";
            }

            if (isCollectingUnfeed)
            {
                return "load";
            }

            if (isAnimalDisabled)
            {
                return "dis";
            }
            
            return "up";
        }

        /// <summary>
        /// A barn in progress shows build_anim even when it is already built.
        /// </summary>
        private string GetBarnState(bool isBarnProgress, bool isBarnIsBuild, bool isCollectingFirstBarn)
        {
            if (isBarnProgress)
            {
                return "build_anim";
            }

            if (isBarnIsBuild)
            {
                return "build_static";
            }

            if (isCollectingFirstBarn)
            {
                return "dis";
            }
            
            return "up";
        }

        /// <summary>
        /// Level 0 gives 0; level 4 gives 2 (3 is reached, 6 is not); 15 or more gives 5. A
        /// negative level gives -1, which adds no idle animations.
        /// </summary>
        private int GetBarnAnimalsCount(int animalsLevel)
        {
            return Array.FindLastIndex(_additionalItems, a => animalsLevel >= a);
        }
    }
}
