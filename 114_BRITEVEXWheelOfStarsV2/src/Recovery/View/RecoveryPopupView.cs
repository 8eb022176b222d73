/*
 * Loads a popup scene and binds its nodes to a view whose result is a bool. The view drives the
 * button and the button's text container only by posting named events to their state machines.
 * InitializeComponents looks up the button first, then the text container inside the button, then
 * the two text lines inside that container. The constructor hands the button to HandleCloseButton.
 */
using ContentSystem.Scenes;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Services;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Viper.Extensions.Popup.Components;

#pragma warning disable CS0108

namespace BRITEVEX.WheelOfStarsV2.Recovery.View
{
    [SceneResource("WheelOfStarsVer2/Popup/Restore/sceneSlotoCityRestorePopup@.object", ScreenConstructor.Container, SceneVersion.V3)]
    public class RecoveryPopupView : PopupV3<bool>, IRecoveryPopupView
    {
        public RecoveryPopupView(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            HandleCloseButton(_btn);
        }

        /// <summary>
        /// Posts exactly one event to the text node: "claimPrize" when the flag is true and
        /// "playItNow" when it is false.
        /// </summary>
        public void SetButtonText(bool isClaimPrizes)
        {
            if (isClaimPrizes)
            {
                BtnTxt_ClaimPrize();
            }
            else
            {
                BtnTxt_PlayItNow();
            }
        }

        public void Btn_NoSoundHover()
        {
            _btn.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_YesSoundHover()
        {
            _btn.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn_Up()
        {
            _btn.PostStateMachineEvent("up");
        }

        public void Btn_Dis()
        {
            _btn.PostStateMachineEvent("dis");
        }

        public void BtnTxt_ClaimPrize()
        {
            _btnTxt.PostStateMachineEvent("claimPrize");
        }

        public void BtnTxt_PlayItNow()
        {
            _btnTxt.PostStateMachineEvent("playItNow");
        }

        protected override void InitializeComponents()
        {
            // Lookups are nested, so the order matters: btnTxt is searched inside _btn, and
            // line1Txt and line2Txt inside _btnTxt, so each parent must be found first.
            _btn = _sceneObject.FindById<ButtonNode>("btn");
            _line3Txt = _sceneObject.FindById<MultilineBitmapTextNode>("line3Txt");
            _btnTxt = _btn.FindById<ControlNode>("btnTxt");
            _line1Txt = _btnTxt.FindById<BitmapTextNode>("line1Txt");
            _line2Txt = _btnTxt.FindById<BitmapTextNode>("line2Txt");

            // The base initialization runs only after every field below has been assigned.
            base.InitializeComponents();
        }


        public ButtonNode _btn;
        public MultilineBitmapTextNode _line3Txt;
        public ControlNode _btnTxt;
        public BitmapTextNode _line1Txt;
        public BitmapTextNode _line2Txt;
    }
}
