/*
 * Builds win-line view data that also carries the positions of the given jackpot icons when the
 * spin's response has a jackpot trigger. OnInitialize creates the feature type converter that
 * CustomCalculateModelDto uses to read the trigger, so it must run first. Data is produced when
 * there are framed win lines or a trigger, and CreateWinLineDto attaches the icon list built from
 * the positions of _iconIds.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Ext;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.Lines;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.LineConfigBuilder;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines
{
    public class JackpotIconsWinlinesDataBuilder : WinLinesDataBuilder
    {
        /// <summary>
        /// Drawable ids of the icons to collect; stored as given.
        /// </summary>
        private readonly int[] _iconIds;
        /// <summary>
        /// Set only in OnInitialize and null before that call.
        /// </summary>
        private IFeatureTypeConverter _featureTypeConverter;

        public JackpotIconsWinlinesDataBuilder(int[] iconIds)
        {
            _iconIds = iconIds;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            // Reads a trigger from the response through the converter; any non-null result makes
            // the builder produce data even when no line won.
            var jackpotTrigger = new GetFeatureTriggerMultiplierFromResponseCommand(featureContext.CurrentResponse, _featureTypeConverter).GetCommandResult<NreFeaturesTrigger>();
            WinLineDto winLineDto = null;
            IWinLineData winLineData = featureContext;
            IViewReelsData viewReelsData = featureContext;
            var animationAllLinesDataItem = CreateAnimationAllLinesDataItem(winLineData.GetCurrentWinLines(), viewReelsData.GetCurrentViewReels());
            var animationFramedLinesDataItems = CreateAnimationFramedLinesDataItems(winLineData.GetCurrentWinLines(), viewReelsData.GetCurrentViewReels());
            // Null is returned when there are no framed lines and no trigger.
            if (animationFramedLinesDataItems.Count > 0 || jackpotTrigger != null)
            {
                var context = new LineConfigContext(IsFreespinSlotState(), IsIconBatch(animationAllLinesDataItem.IconsBatch));
                var lineConfigInfo = LineConfigBuilderContainer.GetLineConfigInfoBuilder(context);
                winLineDto = CreateWinLineDto(animationAllLinesDataItem, animationFramedLinesDataItems,
                    featureContext, lineConfigInfo);
            }
            return winLineDto;
        }

        /// <summary>
        /// Overridden as a no-op, so this hook adds no extra icon batches to the all-lines item.
        /// </summary>
        protected override void AddAdditionalIconsBatches(
            AnimationLinesDataItem animationAllLinesDataItem, 
            IReadOnlyList<int> winLinesIconsIds,
            IReadOnlyList<IReadOnlyList<int>> viewReels)
        {
            //No Additional code needed
        }

        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);
            _featureTypeConverter = new FeatureTypeConverter(CommonConstants.FeatureType.TypeMap);
        }

        protected override WinLineDto CreateWinLineDto(AnimationLinesDataItem animationAllLinesDataItem,
            IReadOnlyList<AnimationLinesDataItem> animationLinesDataItems,
            IResponseFeatureContext featureContext,
            LineConfigInfo lineConfigInfo)
        {
            // Null when no current trigger has win type Jackpot; this check is separate from the
            // trigger read in CustomCalculateModelDto.
            var multipliers = GetAnimatedIcons(featureContext.CurrentResponse.ViewReels, featureContext);
            return new CustomAnimationBySpecialIconsWinLinesDto(animationAllLinesDataItem, animationLinesDataItems, 
                string.Empty, lineConfigInfo, GetSoundModel(),
                multipliers);
        }

        private List<KeyValuePair<int, List<IconIndex>>> GetAnimatedIcons(List<List<int>> viewReels, IFeatureTriggerData featureTriggerData)
        {
            var featureTrigger = featureTriggerData.GetCurrentFeaturesTriggers().SafeGetFirstOrDefault(trigger => trigger.WinType == FeaturesType.Jackpot);
            if (featureTrigger == null)
                return null;
            // Finds the positions of _iconIds on the view reels, then turns those positions into
            // the icon list passed to the dto.
            var iconPositionIndexes = new GetIconPositionsOnViewReelsCommand(_iconIds, viewReels).GetCommandResult<int[]>();
            var animatedBonusIcons = new CollectCustomWinlineIconsCommand(iconPositionIndexes, viewReels).GetCommandResult<List<KeyValuePair<int, List<IconIndex>>>>();
            return animatedBonusIcons;
        }
    }
}
