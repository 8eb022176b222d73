/*
 * Contract for one character on the room map. It exposes the character's type, facing direction,
 * target cell and view container, and raises events for state changes and for clicks on the own
 * character's bubble. Callers drive it by passing a new path of isometric cells, by starting or
 * hiding the inactivity counter, and by calling the emoji, machine spin, win, big or mega win and
 * disappearance animations. Visibility, view disposal, resending of states and the on-fire level
 * display are also controlled through it.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.Room.CellMap.Model.IsometricModel;
using Monosyne.Scene.V3;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.SocialLift.Character.Presenter
{
    public interface ICharacterPresenter
    {
        event Action<string, CharacterState, CharacterState> StateChanged;

        event Action<CharacterType> OwnCharacterBubbleClick;

        CharacterType CharacterType { get; }
        CharacterDirection CharacterDirection { get; }
        IsometricCell CurrentTargetCell { get; }

        void DisposeView();

        ContainerNode ViewContainer { get; }

        Task UpdateNewPath(IsometricCell[] newPath, bool ensureGameThread = true);

        void StartInactiveCounter(float timeSec);

        void HideInactiveCounter();

        void ShowEmoji(string emojiUrl, int displayPeriodMs);

        void ShowMachineSpinAnimation();

        Task ShowWinAnimation();

        void ShowBigMegaWinAnimation(string type);

        Task ShowDisappearanceAnimation();
        
        void SetVisibility(bool visibility);

        void ResendStates();

        void ShowOnFireLevel(string userId);
    }
}
