/*
 * Declares an item that plays an open animation, reports itself through OnOpenAnimationPlayed, and
 * takes text and an image.
 */
using System;
using Monosyne.Sprite;

namespace BRITEVEX.AceMachine.WinningScreen.View
{
    public interface IWinningScreenItem
    {
        event Action<IWinningScreenItem> OnOpenAnimationPlayed;

        void PlayOpenAnimation();
        void SetText(string text);
        void SetImage(SpriteFrameSheet sprite);
    }
}
