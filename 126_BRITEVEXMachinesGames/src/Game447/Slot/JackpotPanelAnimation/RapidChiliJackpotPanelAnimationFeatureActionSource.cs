/*
 * Plays jackpot-panel win animations for the jackpots won on a spin. At initialization it finds
 * scene nodes for every id in RapidChiliConstants.JackpotAnimIds, one named by formatting the
 * regular-spin pattern with that id and one by formatting the free-spin pattern, and caches them
 * by name. The "Anim Set" entry later reads names from RapidChiliJackpotPanelAnimationFeatureDto
 * and looks each one up in that cache. The names the data builder produces must therefore match
 * the keys built here, which holds when both are given the same patterns.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;


namespace BRITEVEX.Machines.Games.Game447.Slot.JackpotPanelAnimation
{
    public class RapidChiliJackpotPanelAnimationFeatureActionSource : FeatureActionSourceBase
    {
        private string _jackpotWinAnimForRegularSpinPattern;
        private string _jackpotWinAnimForFreeSpinPattern;

        /// <summary>
        /// Keyed by the full formatted node name, not by the bare jackpot id. Both patterns share
        /// this one map, so if a regular-spin name and a free-spin name format to the same text,
        /// Add throws.
        /// </summary>
        private Dictionary<string, ControlNode> _jackpotsWinAnims = new Dictionary<string, ControlNode>();


        /// <summary>
        /// Each pattern is a string.Format format that receives the jackpot id as argument {0}.
        /// </summary>
        public RapidChiliJackpotPanelAnimationFeatureActionSource(string jackpotWinAnimForRegularSpinPattern = null, string jackpotWinAnimForFreeSpinPattern = null)
        {
            _jackpotWinAnimForRegularSpinPattern = jackpotWinAnimForRegularSpinPattern ?? RapidChiliConstants.JackpotWinAnimForRegularSpinPattern;
            _jackpotWinAnimForFreeSpinPattern = jackpotWinAnimForFreeSpinPattern ?? RapidChiliConstants.JackpotWinAnimForFreeSpinPattern;
        }


        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {"Anim Set", AnimSetFunc},
            };
        }


        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            foreach (var jackpotAnimId in RapidChiliConstants.JackpotAnimIds)
            {
                var jackpotWinAnimForRegularSpinName = string.Format(_jackpotWinAnimForRegularSpinPattern, jackpotAnimId);
                var jackpotWinAnimForFreeSpinName = string.Format(_jackpotWinAnimForFreeSpinPattern, jackpotAnimId);

                _jackpotsWinAnims.Add(jackpotWinAnimForRegularSpinName, featureInitializeContext.RootScene.BfSearch<ControlNode>(jackpotWinAnimForRegularSpinName));
                _jackpotsWinAnims.Add(jackpotWinAnimForFreeSpinName, featureInitializeContext.RootScene.BfSearch<ControlNode>(jackpotWinAnimForFreeSpinName));
            }
        }


        private AbstractIntervalAction AnimSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var featureDto = (RapidChiliJackpotPanelAnimationFeatureDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var jackpotId in featureDto.jackpotIds)
            {
                // The DTO's entries are already full node names. Indexing throws
                // KeyNotFoundException if a name was not cached in OnInitialize.
                actionBuilder.Add(new WaitAndChangeStateAction("anim", "default", _jackpotsWinAnims[jackpotId]));
            }

            return actionBuilder.Build();
        }
    }
}
