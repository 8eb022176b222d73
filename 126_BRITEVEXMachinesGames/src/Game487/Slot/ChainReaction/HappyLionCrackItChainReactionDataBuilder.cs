/*
 * Builds the chain-reaction state for each respin by comparing the current server response with
 * the previous one. Restored icon indexes and per-position multipliers come from the ICONS_GROUPS
 * feature state. The model builder walks the restored indexes in ascending order and decides for
 * each chip whether its state and value must change. CreateChangeReactionIconInfo then picks
 * animation node names and a chip type per icon. The resulting ChainReactionDto is used as both
 * model and view DTO, so the view step is just a cast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Newtonsoft.Json;

namespace BRITEVEX.Machines.Games.Game487.Slot.ChainReaction
{
    /// <summary>
    /// One entry of the ICONS_GROUPS JSON: a linear reel position and its multiplier; a multiplier
    /// of -1 makes hasMultiply false in the model builder.
    /// </summary>
    public class ChainReactionChipMultiplierModel
    {
        public int Position;
        public int Multiplier;
    }

    /// <summary>
    /// Implements both DTO interfaces on the same object, which is what lets CustomCalculateViewDto
    /// return the model unchanged; AnyNewIcons is true when any restored index is absent from the
    /// previous response, and also on a first spin or at the start of a respin run.
    /// </summary>
    public class ChainReactionDto : IFeatureModelDto, IFeatureViewDto
    {
        public readonly List<ChainReactionIconInfo> ChainReactionIcons;
        public bool AnyNewIcons;


        public ChainReactionDto(List<ChainReactionIconInfo> chainReactionIcons, bool anyNewIcons)
        {
            ChainReactionIcons = chainReactionIcons;
            AnyNewIcons = anyNewIcons;
        }
    }

    /// <summary>
    /// Per-icon render instruction; the three state names and ChipType are chosen by
    /// CreateChangeReactionIconInfo from the icon id and the active flag.
    /// </summary>
    public class ChainReactionIconInfo
    {
        public readonly ReelLinePositionIconInfo IconLocation;
        public readonly int IconId;
        public readonly string ChipControlNodeName;
        public readonly string MagnifyChipStateName;
        public readonly string ChipTextStateName;
        public readonly int ChipType;
        public readonly bool NeedChipValueUpdate;
        public readonly bool IsActiveGroup;
        public readonly bool NeedChangeState;
        public readonly int PreviousIconMultiplier;
        public readonly int CurrentIconMultiplier;
        public readonly bool NeedToSkipBlinkAnimation;

        public ChainReactionIconInfo(ReelLinePositionIconInfo iconLocation, int iconId, string chipControlNodeName, string magnifyChipStateName, string chipTextStateName, int chipType, bool needChipValueUpdate, bool isActiveGroup, bool needChangeState, int previousIconMultiplier, int currentIconMultiplier, bool needToSkipBlinkAnimation)
        {
            IconLocation = iconLocation;
            IconId = iconId;
            ChipControlNodeName = chipControlNodeName;
            MagnifyChipStateName = magnifyChipStateName;
            ChipTextStateName = chipTextStateName;
            ChipType = chipType;
            NeedChipValueUpdate = needChipValueUpdate;
            IsActiveGroup = isActiveGroup;
            NeedChangeState = needChangeState;
            PreviousIconMultiplier = previousIconMultiplier;
            CurrentIconMultiplier = currentIconMultiplier;
            NeedToSkipBlinkAnimation = needToSkipBlinkAnimation;
        }
    }

    public class HappyLionCrackItChainReactionDataBuilder : FeatureDataBuilderBase
    {
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            bool anyNewIcons;
            // With no previous response every icon counts as new, and the else-branch that reads
            // PreviousResponse is never reached.
            var isFirstSpin = featureContext.PreviousResponse == null;
            object[] olderRestoredIconsIndexes = null;
            var chipMultipliers = new List<ChainReactionChipMultiplierModel>();
            var olderChipsMultipliers = new List<ChainReactionChipMultiplierModel>();
            var restoredIconsIndexes = featureContext.CurrentResponse.RestoredIconsIndexes;

            // Only the first ICONS_GROUPS state and its first value are read; if there is none the
            // list stays empty, and the First lookup in the loop then throws for any restored
            // index.
            NreFeatureState[] groupIconsFeaturesArray = featureContext.CurrentResponse.FeatureStates.ByFeatureType("ICONS_GROUPS").ToArray();
            if(groupIconsFeaturesArray.Length > 0)
            {
               chipMultipliers = JsonConvert.DeserializeObject<List<ChainReactionChipMultiplierModel>>((groupIconsFeaturesArray[0].Values.First().value).ToString());
            }

            // && binds tighter than ||, so this reads as first spin OR (RespinPassed is 0 AND not
            // the last respin); in that case every icon is treated as fresh.
            if (isFirstSpin ||
                featureContext.CurrentResponse.Respin.RespinPassed == 0 && !featureContext.CurrentResponse.Respin.WasLastRespin)
            {
                anyNewIcons = true;
            }
            else
            {
                olderRestoredIconsIndexes = featureContext.PreviousResponse.RestoredIconsIndexes;
                // True when at least one current restored index is missing from the previous
                // response's list.
                anyNewIcons = restoredIconsIndexes.Where(x => !olderRestoredIconsIndexes.Contains(x)).Any();

                NreFeatureState[] olderGroupIconsFeaturesArray = featureContext.PreviousResponse.FeatureStates.ByFeatureType("ICONS_GROUPS").ToArray();
                if(olderGroupIconsFeaturesArray.Length > 0)
                {
                    olderChipsMultipliers = JsonConvert.DeserializeObject<List<ChainReactionChipMultiplierModel>>((olderGroupIconsFeaturesArray[0].Values.First().value).ToString());
                }
            }

            
            var icons = new List<ChainReactionIconInfo>();

            // Icons are emitted in ascending index order, so the DTO list order follows reel
            // positions.
            foreach (var restoredIndexObject in restoredIconsIndexes.OrderBy(x => x))
            {
                var isActiveGroup = false;
                // The index is converted to int for position lookups, while the raw object is
                // still what is checked against the previous index list.
                var restoredIndex = Convert.ToInt32(restoredIndexObject);
                var reelLinePositionIconInfo = GetConvertedIconLocation(
                    featureContext.CurrentResponse.Icons,
                    restoredIndex);
                var iconId = featureContext.CurrentResponse.Icons
                    .Where(i => i.Position == restoredIndex)
                    .First()
                    .IconId;

                // First throws unless the ICONS_GROUPS data holds an entry for every restored
                // index.
                var iconMultiplier = chipMultipliers
                    .Where(gid => gid.Position == restoredIndex)
                    .First()
                    .Multiplier;

                // -2 marks "no previous entry", kept apart from -1, which marks a chip with no
                // multiplier; the >= -1 test on the next lines ignores absent entries this way.
                var iconMultiplierOlder = olderChipsMultipliers.Where(gid => gid.Position == restoredIndex).Any() ? 
                    olderChipsMultipliers
                    .Where(gid => gid.Position == restoredIndex)
                    .First()
                    .Multiplier 
                    : -2;

                bool needChangeState;
                bool needChipValueUpdate;
                // Same test as above: the first spin, or the start of a respin run that is not
                // the last.
                if (isFirstSpin || featureContext.CurrentResponse.Respin.RespinPassed == 0 && !featureContext.CurrentResponse.Respin.WasLastRespin)
                {
                    isActiveGroup = true;
                    needChipValueUpdate = true;
                    needChangeState = true;
                }
                else
                {
                    // For an index already restored last time: previous -1 and current 2 gives
                    // needChangeState true and needChipValueUpdate true; previous 2 and current 4
                    // gives false and true; previous -2 (absent) and current 3 gives false and
                    // false; a newly restored index always changes state, and updates its value
                    // unless its multiplier is -1.
                    needChangeState = !olderRestoredIconsIndexes.Contains(restoredIndexObject) || iconMultiplierOlder == -1 && iconMultiplier > iconMultiplierOlder;
                    needChipValueUpdate = !olderRestoredIconsIndexes.Contains(restoredIndexObject) && iconMultiplier != -1 || (iconMultiplierOlder >= -1 && iconMultiplier > iconMultiplierOlder);
                }

                // False only when this position's multiplier is -1, the same value already held in
                // iconMultiplier.
                bool hasMultiply = !(chipMultipliers.Where(gid => gid.Position == restoredIndex).First().Multiplier == -1);

                // By position, hasMultiply goes into the isActiveGroup parameter and the loop's
                // isActiveGroup goes into needToSkipBlinkAnimation.
                icons.Add(CreateChangeReactionIconInfo(reelLinePositionIconInfo, iconId, needChipValueUpdate, hasMultiply, needChangeState, iconMultiplierOlder, iconMultiplier, isActiveGroup));
            }

            return new ChainReactionDto(icons, anyNewIcons);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // The cast succeeds because ChainReactionDto implements both interfaces.
            return (IFeatureViewDto)featureModelDto;
        }


        /// <summary>
        /// Returns the first icon whose linear position matches, or the type's default when none
        /// does.
        /// </summary>
        private static ReelLinePositionIconInfo GetConvertedIconLocation(
            IReadOnlyList<ReelLinePositionIconInfo> icons,
            int linearPosition)
        {
            return icons
                .Where(x => x.Position == linearPosition)
                .FirstOrDefault();
        }

        /// <summary>
        /// Checked in order: icons in the mini, minor or major gold id lists get ChipType 2
        /// whatever the flags; otherwise a true isActiveGroup argument gives the animated red chip
        /// with ChipType 0; anything else becomes the static red chip with ChipType 1, empty
        /// magnify and text state names, and needChipValueUpdate forced to false.
        /// </summary>
        private ChainReactionIconInfo CreateChangeReactionIconInfo(ReelLinePositionIconInfo iconLocation, int iconId, 
            bool needChipValueUpdate, bool isActiveGroup, bool needChangeState, int previousIconMultiplier, int currentIconMultiplier,
            bool needToSkipBlinkAnimation)
        {
            if (HappyLionCrackItConstants.MiniGoldIconsIds.Contains(iconId))
            {
                return new ChainReactionIconInfo(
                    iconLocation,
                    iconId,
                    "chain_mini_anim",
                    "magnifyMini",
                    "showMini",
                    2,
                    needChipValueUpdate,
                    isActiveGroup,
                    needChangeState,
                    previousIconMultiplier,
                    currentIconMultiplier,
                    needToSkipBlinkAnimation);
            }

            if (HappyLionCrackItConstants.MinorGoldIconsIds.Contains(iconId))
            {
                return new ChainReactionIconInfo(
                    iconLocation,
                    iconId,
                    "chain_minor_anim",
                    "magnifyMinor",
                    "showMinor",
                    2,
                    needChipValueUpdate,
                    isActiveGroup,
                    needChangeState,
                    previousIconMultiplier,
                    currentIconMultiplier,
                    needToSkipBlinkAnimation);
            }

            if (HappyLionCrackItConstants.MajorGoldIconsIds.Contains(iconId))
            {
                return new ChainReactionIconInfo(
                    iconLocation,
                    iconId,
                    "chain_major_anim",
                    "magnifyMajor",
                    "showMajor",
                    2,
                    needChipValueUpdate,
                    isActiveGroup,
                    needChangeState,
                    previousIconMultiplier,
                    currentIconMultiplier,
                    needToSkipBlinkAnimation);
            }

            if (isActiveGroup)
            {
                return new ChainReactionIconInfo(
                    iconLocation,
                    iconId,
                    "chain_red_anim",
                    "magnifyRed",
                    "showRed",
                    0,
                    needChipValueUpdate,
                    isActiveGroup,
                    needChangeState,
                    previousIconMultiplier,
                    currentIconMultiplier,
                    needToSkipBlinkAnimation);
            }

            return new ChainReactionIconInfo(
                    iconLocation,
                    iconId,
                    "chain_red_anim_static",
                    string.Empty,
                    string.Empty,
                    1,
                    false,
                    isActiveGroup,
                    needChangeState,                
                    previousIconMultiplier,
                    currentIconMultiplier,
                    needToSkipBlinkAnimation);
            
        }
    }
}
