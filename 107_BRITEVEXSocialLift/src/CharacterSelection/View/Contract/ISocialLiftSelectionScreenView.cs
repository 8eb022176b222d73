/*
 * Character selection screen: CharacterSelected reports an int id, SelectCharacter and
 * UnselectCharacter take the same int ids, and DisableConfirm, ConfirmClicked and CloseView cover
 * confirming and closing.
 */
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.SocialLift.CharacterSelection.View.Contract
{
    public interface ISocialLiftSelectionScreenView : IPresenterView
    {
        event Action ConfirmClicked;

        event Action<int> CharacterSelected;

        void CloseView();
        void SelectCharacter(int characterId);
        void UnselectCharacter(int characterId);
        void DisableConfirm();
    }
}
