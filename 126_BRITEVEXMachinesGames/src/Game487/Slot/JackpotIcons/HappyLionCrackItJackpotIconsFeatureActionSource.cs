/*
 * Drives the jackpot-icons animation with a single "Anim Set" that writes the current total bet,
 * in short range format, onto each jackpot icon listed in the view DTO. The bet manager and icon
 * models come from the initialize context, so OnInitialize must run before the set is built. The
 * text changes run in series, one per icon, and each reads the bet when it runs, not when the set
 * is built.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Utils;
using BRITEVEX.Machines.Common.DataModels;
using BRITEVEX.Machines.Shared.Icon;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Games.Game487.Slot.JackpotIcons
{
    using TextHelpers = Monosyne.Ext.Utils.TextHelpers;
    public class HappyLionCrackItJackpotIconsFeatureActionSource : FeatureActionSourceBase
    {
        private MultiEngineFeatureInitializeContext _featureInitializeContext;
        private BetManager _betManager;

        private readonly RangeFormatContainer _formatter;

        public HappyLionCrackItJackpotIconsFeatureActionSource()
        {
            _formatter = new RangeFormatContainer(RangeFormatterInfoPresets.ShortRangeFormatterInfos);
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // The cast expects a multi-engine context; any other implementation throws
            // InvalidCastException.
            _featureInitializeContext = (MultiEngineFeatureInitializeContext)featureInitializeContext;
            _betManager = featureInitializeContext.BetManager;
        }

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {
                    "Anim Set", (featureBuilderViewInfo, featureContext) => StartSetFunc(featureBuilderViewInfo, featureContext)
                }
            };
        }

        protected virtual AbstractIntervalAction StartSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            // as gives null for a DTO of another type, and the foreach would then throw
            // NullReferenceException.
            var dto = featureBuilderViewInfo.CurrentFeatureViewDto as JackpotIconsDto;
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            foreach (var iconInfo in dto.IconInfos)
            {
                // Local copy that each deferred action captures for its own icon.
                var iconInfo1 = iconInfo;
                // Targets the icon on engine 0 only, found by the icon's reel index and icon id.
                actionBuilder.Add(new FuncIntervalAction(() =>
                    TextHelpers.ChangeText(
                        _featureInitializeContext.IconModels[0].Icon(iconInfo1.ReelIndex,
                            iconInfo1.IconId, false),
                        _formatter.Format(_betManager.TotalBet)), true));
            }

            return actionBuilder.Build();
        }
    }
}
