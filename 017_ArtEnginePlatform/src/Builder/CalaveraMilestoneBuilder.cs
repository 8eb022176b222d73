/*
 * Turns a milestone bonus click response into two saved values: the picked item and the count of
 * picks left. Build runs the base build and then BuildClickDto. BuildClickDto reads the round
 * index and the raw "clickBonusResponse" from the message and turns each entry of selectedItems
 * into a PlayItem. It then finds the complete combination whose first feature matches the chosen
 * item. The nested DTO classes give the shapes the JSON response is read into, and PlayItem is the
 * per-item record built from them.
 */
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Platform.Dto;
using ArtEngine.Platform.Implementation;
using JsonParser.Implementation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ArtEngine.Platform.Builder
{
    public class CalaveraMilestoneBuilder : ArtEngineBuilderBase
    {
        public enum MiniGameClickState
        {
            None,
            Click,
            Finish
        }

        public CalaveraMilestoneBuilder() : base("CalaveraMilestone")
        {
        }

        /// <summary>
        /// The base class output is saved to the builder before the click fields are added.
        /// </summary>
        public override void Build(IDataBuilder builder, IDataMessage resp, IArtEngineMath math)
        {
            base.Build(builder, resp, math);
            BuildClickDto(builder, resp);
        }

        public void BuildClickDto(IDataBuilder builder, IDataMessage resp)
        {
            // The round index comes from the milestone value of the first bonus game and is
            // stamped on every PlayItem.
            var roundIndex = GetIntValue(@"bonusInfo.games.0.info.milestone", resp);
            var response = JsonConvert.DeserializeObject<BonusGameApiPlayDto>(resp.GetMessage<object>("clickBonusResponse").ToString());
            // A true gameOver maps to Finish and a false one to Click; this method never produces
            // None.
            MiniGameClickState state = response.gameOver ? MiniGameClickState.Finish : MiniGameClickState.Click;
            var combinations = new List<PlayItem>();
            var picks = GetItems(response.selectedItems, roundIndex);
            // An empty selectedItems array yields no picks and is rejected with ArgumentException
            // before First runs on the list.
            if (picks.Count == 0)
            {
                throw new ArgumentException("BonusGame not valid response for pick item");
            }

            // First throws InvalidOperationException when no item's info has selected set to true.
            var pickedItem = picks.First(item => item.Selected);
            // The combination is matched on features[0].id equal to the item's Feature, so the
            // IconIndex set next equals that Feature. For example, Feature 4 takes the first
            // complete combination whose first feature id is 4.
            var comb = GetCombinationByFeature(pickedItem.Feature, response.combinations);
            pickedItem.IconIndex = comb.features[0].id;
            // Only picksLeft is read from the response's free-form info object; the anonymous
            // instance serves as the target type.
            var info = JsonConvert.DeserializeAnonymousType(response.info.ToString(), new
            {
                picksLeft = -1
            });

            if (state == MiniGameClickState.Finish)
            {
                combinations.AddRange(picks.Where(item => !item.Selected));
            }

            builder.Save("pickedItem", JsonObject.FromObject(pickedItem));
            builder.Save("picksLeft", info.picksLeft);
        }

        /// <summary>
        /// Only complete combinations reach the features[0] check, so a complete one with an empty
        /// features array throws IndexOutOfRangeException. First throws InvalidOperationException
        /// when nothing matches.
        /// </summary>
        private static CombinationDto GetCombinationByFeature(int pickedItemFeature, CombinationDto[] combinations)
        {
            return combinations.First(c => c.complete && c.features[0].id == pickedItemFeature);
        }

        /// <summary>
        /// Builds one PlayItem per response item, in response order, reading selected and feature
        /// from each item's info object. Every item gets the same roundIndex, and IconIndex is left
        /// for the caller to fill.
        /// </summary>
        private static List<PlayItem> GetItems(ItemDto[] responseItems, int roundIndex)
        {
            var picks = new List<PlayItem>();
            foreach (var picksElement in responseItems)
            {
                var info = JsonConvert.DeserializeAnonymousType(picksElement.info.ToString(), new
                {
                    selected = false,
                    feature = -1
                });
                picks.Add(new PlayItem(picksElement.itemId, roundIndex, info.feature, -1, info.selected));
            }

            return picks;
        }

        public class FeaturesDto
        {
            public int id;
            public bool matched;
        }

        public class RewardDto
        {
            public string type;
            public double value;
            public object info;
        }

        /// <summary>
        /// The field names are the keys the response JSON is read into; complete and features drive
        /// the lookup in GetCombinationByFeature.
        /// </summary>
        public class CombinationDto
        {
            public int combinationId;
            public FeaturesDto[] features;
            public RewardDto[] rewards;
            public bool complete;
            public object info;
        }

        private class BonusGameApiPlayDto
        {
            public ItemDto[] selectedItems;
            public CombinationDto[] combinations;
            public bool gameOver;
            public object info;
            public int roundId;
        }

        private class ItemDto
        {
            public string itemType;
            public int itemId;
            public object info;
        }

        /// <summary>
        /// Per-item record in which only IconIndex is writable, so BuildClickDto can fill it after
        /// the matching combination is found.
        /// </summary>
        private class PlayItem
        {
            public readonly int ItemId;
            public readonly int RoundIndex;
            public readonly int Feature;
            public readonly bool Selected;
            public int IconIndex;

            public PlayItem(int itemId, int roundIndex, int feature, int iconIndex, bool selected)
            {
                ItemId = itemId;
                RoundIndex = roundIndex;
                Feature = feature;
                Selected = selected;
            }
        }
    }
}
