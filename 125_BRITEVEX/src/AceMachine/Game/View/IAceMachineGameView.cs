/*
 * Declares the main machine screen: a content view whose result is a bool. It raises events for
 * spin tap, spin long tap, info and close, and it exposes a spin sound player and the reel views.
 * It takes setters for the spin balance, the win line text and sprite, the reel setup and the spin
 * button state, and it must also supply paired singular and plural label texts.
 */
using System;
using System.Collections.Generic;
using SF.Common.Sound;
using SF.Common.UI;
using Monosyne.Scene.V3;
using Monosyne.Sprite;
using BRITEVEX.AceMachine.Game.Model;
using BRITEVEX.AceMachine.Reel.View;


namespace BRITEVEX.AceMachine.Game.View
{
    internal interface IAceMachineGameView : IContentViewWithResult<bool, AbstractNode>, IAceMachineGameViewTexts
    {
        event Action SpinButtonClicked;
        event Action SpinButtonLongTap;
        event Action InfoButtonClicked;
        event Action CloseButtonClicked;

        ISoundPlayer SpinSoundPlayer { get; }

        IReadOnlyList<IAceMachineReelView> ReelViews { get; }

        void SetSpinsBalance(int value);
        void SetWinLineTextAndImage(string value, SpriteFrameSheet frameSheet);
        void ResetWinLineState();
        /// <summary>
        /// Takes the concrete reel view type, while ReelViews exposes reels only through the
        /// IAceMachineReelView interface.
        /// </summary>
        void InitializeReels(AceMachineReelView[] reelViews);
        void SetSpinButtonState(AceMachineSpinButtonState spinButtonState);
    }

    /// <summary>
    /// Each item kind has a singular and a plural text, matching the two forms that
    /// IDynamicTextSelectorFactory.Create takes.
    /// </summary>
    public interface IAceMachineGameViewTexts
    {
        string SkuIdUnknownSingularFormText { get; }
        string SkuIdUnknownPluralFormText { get; }
        string SkuIdSlotoCardsSingularFormText { get; }
        string SkuIdSlotoCardsPluralFormText { get; }
        string SkuIdMiniGameSingularFormText { get; }
        string SkuIdMiniGamePluralFormText { get; }
        string SkuIdExtraPicksSingularFormText { get; }
        string SkuIdExtraPicksPluralFormText { get; }
        string SkuIdHintsSingularFormText { get; }
        string SkuIdHintsPluralFormText { get; }
        string SkuIdSnakesDiceRollSingularFormText { get; }
        string SkuIdSnakesDiceRollPluralFormText { get; }
        string SkuIdDoorsExtraTicketsSingularFormText { get; }
        string SkuIdDoorsExtraTicketsPluralFormText { get; }
        string SkuIdSilverLionMiniGameSingularFormText { get; }
        string SkuIdSilverLionMiniGamePluralFormText { get; }
        string SkuIdGoldCardSingularFormText { get; }
        string SkuIdGoldCardPluralFormText { get; }
        string SkuIdWolfTextSingularFormText { get; }
        string SkuIdWolfTextPluralFormText { get; }
    }
}
