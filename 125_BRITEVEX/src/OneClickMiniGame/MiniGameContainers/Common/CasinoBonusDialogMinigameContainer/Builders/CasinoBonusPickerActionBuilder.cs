/*
 * Builds the animations for a dialog-style bonus picker from state names and ids read from a
 * configuration. Start and restore both play the same intro, which shows the dialog state for the
 * text id and the character voiceover state for the next number. The click animation is an empty
 * zero-length action. The response animation waits on the dialog hide state and, in the same
 * parallel group, either dispatches a bonus event or closes and hides the minigame, resetting the
 * character in both cases.
 */
using System;
using Monosyne.Actions.Interval;
using OneClickMiniGame.MiniGameContainers.Common.CasinoBonusDialogMinigameContainer.Configuration;
using OneClickMiniGame.MiniGameContainers.Common.CasinoBonusDialogMinigameContainer.Model;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.Common.CasinoBonusDialogMinigameContainer.Builders
{
    public class CasinoBonusPickerActionBuilder : IMinigameActionBuilder<CasinoBonusPickerStartModel, CasinoBonusPickerClickModel>
    {
        private readonly int _bonusWedgeId;
        private readonly string _rootId;
        private readonly string _dialogId;
        private readonly string _characterId;
        private readonly string _dialogShowStatePattern;
        private readonly string _dialogHideStatePattern;
        private readonly string _hideMinigameStateName;
        private readonly string _chatacterVoiceoverStatePattern;
        private readonly string _chatacterDefaultState;

        /// <summary>
        /// Every setting is read once here, so the builder keeps the values the configuration held
        /// at construction.
        /// </summary>
        public CasinoBonusPickerActionBuilder(IConfigurationDto configurationDto)
        {
            _dialogShowStatePattern = configurationDto.DialogShowStatePattern;
            _dialogId = configurationDto.DialogId;
            _characterId = configurationDto.CharacterId;
            _chatacterVoiceoverStatePattern = configurationDto.ChatacterVoiceoverStatePattern;
            _dialogHideStatePattern = configurationDto.DialogHideStatePattern;
            _bonusWedgeId = configurationDto.BonusWedgeId;
            _rootId = configurationDto.RootId;
            _hideMinigameStateName = configurationDto.HideMinigameStateName;
            _chatacterDefaultState = configurationDto.ChatacterDefaultState;
        }

        public AbstractIntervalAction BuildStartAnimation(CasinoBonusPickerStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var introAnimation = BuildIntroAnimation(dto, actionFactoryContainer);
            return introAnimation;
        }

        public AbstractIntervalAction BuildRestoreAnimation(CasinoBonusPickerStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var introAnimation = BuildIntroAnimation(dto, actionFactoryContainer);
            return introAnimation;
        }

        /// <summary>
        /// Returns a zero-second empty action, so nothing plays at click time from this builder.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            return new EmptyIntervalAction((float)TimeSpan.FromSeconds(0).TotalSeconds);
        }

        /// <summary>
        /// Both patterns are format strings with a {0} slot. With TextId 2, the dialog gets the
        /// show pattern filled with 2 and the character gets the voiceover pattern filled with 3.
        /// The two state changes run in series, with the dialog first.
        /// </summary>
        private AbstractIntervalAction BuildIntroAnimation(CasinoBonusPickerStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var dialogShowState = string.Format(_dialogShowStatePattern, dto.TextId);

            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer)
                .State.ChangeState(_dialogId, dialogShowState, false)
                .State.ChangeState(_characterId, string.Format(_chatacterVoiceoverStatePattern,dto.TextId+1), false)
                .Build();

            return animationBuilder;
        }

        /// <summary>
        /// All steps sit in one parallel group with ParallelType.All, so the dialog hide wait, the
        /// event and the character reset start together rather than in order.
        /// </summary>
        public AbstractIntervalAction BuildClickResponseAnimation(CasinoBonusPickerClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer)
                .Group.Parallel(ParallelType.All);

            var dialogHideState = string.Format(_dialogHideStatePattern, dto.TextId);
            animationBuilder
                .State
                .WaitState(_dialogId, dialogHideState);

            // Matching the configured bonus wedge only dispatches the bonus event. Any other wedge
            // dispatches the close event and switches the root to the hide state, and both events
            // carry the SKU id from the click model.
            if (dto.WedgeId == _bonusWedgeId)
            {
                animationBuilder.Event.DispatchEvent("OneClickMiniGameBonusGiven", dto.SkuId);
            }
            else
            {
                animationBuilder.Event.DispatchEvent("CloseSicBo", dto.SkuId);
                animationBuilder.State.ChangeState(_rootId, _hideMinigameStateName, false);
            }
            
            // Runs on both branches, returning the character to its default state.
            animationBuilder.State.ChangeState(_characterId, _chatacterDefaultState, false);

            return animationBuilder
                .Group.End()
                .Build();
        }
    }
}
