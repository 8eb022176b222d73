/*
 * Builds the free spins message for each spin. It finds the first icon with id 13 or 14 in the
 * response, turns it into UFO animation data, draws random sound ids, and flags whether a
 * DYNAMIC_ICON_REPLACEMENT trigger with win type 7 is present. All random values come from
 * game.Random, so each Build advances that shared sequence. Dispose empties the cow lists that
 * GetUfoData picks from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JsonParser.Contract;
using JsonParser.Implementation;
using Monosyne;
using SF.Common.Sfs.Responses.Data;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;

namespace BRITEVEX.MAAS.Machines.DataBuilder.FarmInvaders
{
    public class MaasFarmInvadersFreeSpinsDataBuilder : IArtBuilder, IDisposable
    {
        private static readonly int[] _wildIconIds = { 13, 14 };
        private Random _random;

        private const int farmerIcon = 13;
        private const int alienIcon = 14;

        /// <summary>
        /// GetUfoData picks from this list by random index for icon 14, and from the next list for
        /// icon 13.
        /// </summary>
        private readonly List<int> _cowsElementToSteal = new List<int>() {1, 3, 4};
        private readonly List<int> _cowsElementToBring = new List<int>() {2, 3, 4, 5};

        private readonly int _wildVOSoundCounter = 4;
        private readonly int _fsStartPopupSoundCounter = 4;
        private readonly int _fsEndPopupSoundCounter = 4;

        private readonly int _emotionSoundsCount = 10;

        public MaasFarmInvadersFreeSpinsDataBuilder(Game game)
        {
            _random = game.Random;
        }

        public void OnInitialize(StartGameResponseEx startGameResponse)
        {

        }

        public IDataMessage Build(SpinResponseEx response, SpinResponseEx prevResponse, IDataMessage resp)
        {
            return CreateFreeSpinsModelDto(response);

        }

        private IDataMessage CreateFreeSpinsModelDto(SpinResponseEx response)
        {
            // Unlike the royal replacement builder, this does not check TargetType, so a matching
            // trigger with any target sets royalReplacementFeatureActive.
            IEnumerable<NreFeaturesTrigger> jackpotTrigger = response.FeaturesTrigger.Where(f =>
                f.TriggerType == "DYNAMIC_ICON_REPLACEMENT" && (int) f.WinType == 7);
            // Only the first icon with id 13 or 14 is used, even when several are on the reels.
            ReelLinePositionIconInfo specialWildIcon =
                response.Icons.FirstOrDefault(x => _wildIconIds.Contains(x.IconId));
            IJsonObject specialWildIconJObject =
                specialWildIcon != null ? JsonObject.FromObject(specialWildIcon) : null;

            // The default has no animation, CowNumber 0 and an empty ActionType, so ufoData is
            // sent even when there is no wild.
            UFOData ufoData = new UFOData();
            if (specialWildIcon != null)
            {
                ufoData = GetUfoData(specialWildIcon);
            }

            IJsonObject ufoDataJObject = JsonObject.FromObject(ufoData);

            // Next excludes its upper bound, so Next(1, 5) gives 1 to 4 for each of these three
            // ids.
            int wildVOSoundId = _random.Next(1, _wildVOSoundCounter + 1);
            int fsStartSoundId = _random.Next(1, _fsStartPopupSoundCounter + 1); ;
            int fsEndSoundId = _random.Next(1, _fsEndPopupSoundCounter + 1); ;

            // There is no + 1 here, so Next(1, 10) gives 1 to 9.
            int emotionSoundId = _random.Next(1, _emotionSoundsCount);

            Dictionary<string, object> dictionary = new Dictionary<string, object>()
            {
                {"isSpecialWildIcon",(specialWildIconJObject != null)},
                {"specialWildIcon",specialWildIconJObject},
                {"ufoData",ufoDataJObject},

                {"randomWildVOSoundId",wildVOSoundId},
                {"randomFSStartPopupSoundId", fsStartSoundId},
                {"randomFSEndPopupSoundId",  fsEndSoundId},

                {"royalReplacementFeatureActive",jackpotTrigger.Any()},

                {"emotionSoundId",emotionSoundId},

            };

            return new Message(dictionary);
        }

        private UFOData GetUfoData(ReelLinePositionIconInfo specialWildIcon)
        {
            UFOData ufoData = new UFOData();
            ufoData.ShouldPlayUfoAnimation = true;
            // Only ids 13 and 14 set CowNumber and ActionType. An icon has one id, so at most one
            // of the two branches runs.
            if (specialWildIcon.IconId == farmerIcon)
            {
                // Next(0, 4) reaches all four entries, so the cow is 2, 3, 4 or 5. Below, Next(0,
                // 3) yields 1, 3 or 4.
                ufoData.CowNumber = _cowsElementToBring[_random.Next(0,4)];
                ufoData.ActionType = "return";
            }

            if (specialWildIcon.IconId == alienIcon)
            {
                ufoData.CowNumber = _cowsElementToSteal[_random.Next(0,3)];
                ufoData.ActionType = "steal";
            }

            return ufoData;
        }

        /// <summary>
        /// After Dispose both lists are empty, so a later Build with icon 13 or 14 throws
        /// ArgumentOutOfRangeException from the indexing in GetUfoData.
        /// </summary>
        public void Dispose()
        {
            _cowsElementToSteal.Clear();
            _cowsElementToBring.Clear();
        }
    }

    public class UFOData
    {
        public int CowNumber;
        public bool ShouldPlayUfoAnimation;
        public string ActionType = string.Empty;
    }
}
