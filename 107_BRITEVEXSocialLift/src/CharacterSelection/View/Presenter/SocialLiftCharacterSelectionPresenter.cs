/*
 * Mediates between the selection popup and the controller. It keeps the currently highlighted
 * character, moves the highlight when the view reports a click, and raises CharacterSelected once
 * when the user confirms.
 */
using System;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.CharacterSelection.Model;
using BRITEVEX.SocialLift.CharacterSelection.View.Contract;

namespace BRITEVEX.SocialLift.CharacterSelection.View.Presenter
{
    public class SocialLiftCharacterSelectionPresenter :
        PresenterBase<ISocialLiftSelectionScreenView>
    {
        /// <summary>
        /// Starts with an empty handler, so raising the event without subscribers does not throw.
        /// </summary>
        public event Action<CharacterType> CharacterSelected = characterType => { };
        
        private CharacterType _currentCharacterType;
        
        public SocialLiftCharacterSelectionPresenter(PresenterParameters parameters,
            SocialLiftCharacterSelectionModel selectionModel) : base(parameters)
        {
            View.ConfirmClicked            += OnConfirm;
            View.CharacterSelected         += OnCharacterSelected;
            SetActiveCharacter(selectionModel.CharacterType);
        }
        
        /// <summary>
        /// View ids are cast straight to CharacterType, so the popup's ids 1 to 6 must equal the
        /// enum values.
        /// </summary>
        private void OnCharacterSelected(int characterId)
        {
            // Unselecting the old id before selecting the new one leaves only the new frame shown.
            View.UnselectCharacter((int)_currentCharacterType);
            View.SelectCharacter(characterId);
            _currentCharacterType = (CharacterType)characterId;
        }

        private void SetActiveCharacter(CharacterType initCharacterType)
        {
            _currentCharacterType =
                initCharacterType == CharacterType.Unknown
                    ? CharacterType.LightFemale
                    : initCharacterType;
            View.SelectCharacter((int)_currentCharacterType);
        }
        
        private void OnConfirm()
        {
            // Detaching both handlers before raising makes confirm fire once; later clicks on
            // characters or on confirm are ignored.
            View.CharacterSelected -= OnCharacterSelected;
            View.ConfirmClicked            -= OnConfirm;
            CharacterSelected(_currentCharacterType);
            View.DisableConfirm();
        }

        public void Close()
        {
            View.CloseView();
        }
    }
}
