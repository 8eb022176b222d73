/*
 * Extends the Rapid Chili action builder so that the Smokin Rapid bonus also manages the personal
 * jackpot panel. The start and restore animations add an event that registers the stored panel
 * info, followed by the base animation. The finish animation changes the state of the win
 * animation node for the selected jackpot, runs the base finish, and then sends an event that
 * removes the panel by its dispose event id.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.MatchThreeRapidChili.BonusGameContainer.Models;
using BRITEVEX.TextValueFormatter.Contracts;

namespace BRITEVEX.MatchThreeRapidChili.BonusGameContainer
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class SmokinRapidBonusActionBuilder : RapidChiliBonusActionBuilder
    {
        private readonly IAdditionalPersonalJackpotPanelInfo _personalJackpotPanelInfo;

        /// <summary>
        /// The base receives null as its third argument, so the panel info is held only in this
        /// class and used by the overrides below. If the parameter is left at its default, the add
        /// events are dispatched with a null payload.
        /// </summary>
        public SmokinRapidBonusActionBuilder(IValueFormatter simpleDigitRangeFormatter,
            Dictionary<int, string[]> mapRewardIndexToEndPopupData,
            IAdditionalPersonalJackpotPanelInfo personalJackpotPanelInfo = null) : base(
            simpleDigitRangeFormatter, mapRewardIndexToEndPopupData, null)
        {
            _personalJackpotPanelInfo = personalJackpotPanelInfo;
        }

        public override AbstractIntervalAction BuildRestoreAnimation(RapidChiliStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Restore builds with CreateParallel and start builds with CreateSeries; in both, the
            // add event is added before the base animation.
            IAnimationBuilder rootBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);

            //README: add additional panel info
            rootBuilder.Event.DispatchEvent("PersonalJackpots.AddAdditionalPanelInfo",
                _personalJackpotPanelInfo);

            rootBuilder.General.Custom(base.BuildRestoreAnimation(dto, actionFactoryContainer));
            return rootBuilder.Build();
        }

        public override AbstractIntervalAction BuildStartAnimation(RapidChiliStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            IAnimationBuilder rootBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            //README: add additional panel info
            rootBuilder.Event.DispatchEvent("PersonalJackpots.AddAdditionalPanelInfo",
                _personalJackpotPanelInfo);

            rootBuilder.General.Custom(base.BuildStartAnimation(dto, actionFactoryContainer));
            return rootBuilder.Build();
        }

        protected override AbstractIntervalAction FinishAnimation(RapidChiliClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            IAnimationBuilder rootBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            //README: hide jackpot panel win anim
            string jackpotPanelWinAnimNodeId = GetJackpotPanelNodeId(dto);
            // For JackpotTypeIndex 3 this targets jackpot_win_anim_bonus_sr3, an id registered in
            // SmokinRapidConstants.BonusResourceIdMapping.
            rootBuilder.State.ChangeState(jackpotPanelWinAnimNodeId, "show", false);

            // The remove event comes after the base finish. It sends an array holding
            // DisposeJackpotPanelEvent, the same id that is set as DisposeEventId in
            // SmokinRapidConstants.JackpotPanelInfo.
            rootBuilder.General.Custom(base.FinishAnimation(dto, actionFactoryContainer));

            //README: dispose additional panel info
            rootBuilder.Event.DispatchEvent("PersonalJackpots.RemoveAdditionalPanelInfo",
                new[] {SmokinRapidConstants.DisposeJackpotPanelEvent});

            return rootBuilder.Build();
        }

        private string GetJackpotPanelNodeId(RapidChiliClickModel dto)
        {
            // dto.SelectedItem must not be null, or this throws NullReferenceException while the
            // finish animation is being assembled.
            return string.Format(SmokinRapidConstants.JackpotPanelWinAnimPattern, dto.SelectedItem.JackpotTypeIndex);
        }
    }
}
