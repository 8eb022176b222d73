/*
 * Bubble view over a character: green or purple bubble, big and mega win animations, an inactive
 * counter set by a float percent, avatar and emoji display, and an on-fire level shown normally or
 * immediately; OnClick reports taps.
 */
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.SocialLift.Character.View.Bubble
{
    public interface ICharacterBubbleView : IPresenterView
    {
        void ShowGreenBubble();

        void ShowPurpleBubble();

        void ShowBigWinAnimation();
        
        void ShowMegaWinAnimation();
        
        void SetInactiveCounterValue(float percent);

        event Action OnClick;
        void SetAvatar(string avatarUrl);
        void ShowEmoji(string emojiUrl);

        void ShowOnFireLevel(int level);
        void ShowOnFireLevelImmediately(int level);
        void HideEmoji();
    }
}
