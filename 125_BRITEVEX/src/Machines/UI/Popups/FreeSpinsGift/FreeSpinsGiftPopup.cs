/*
 * Popup that announces a number of free spins or gift spins and closes with Unit.Nothing when its
 * start button is pressed. Callers pick the variant with WithFreeSpinsCount or WithGiftSpisCount.
 * Each sets the title text and the number, switches the Pages state machine to page 1 or page 2,
 * and returns the popup so it can be chained before showing. The node fields are looked up in
 * InitializeComponents and the constructor uses them.
 */
using ContentSystem.Components;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.TextResources;

namespace BRITEVEX.Machines.UI.Popups.FreeSpinsGift
{
    [SceneResource("Popups/FreeSpinsGiftsPopup/sceneFreeSpinsGiftsPopup@.object")]
    public class FreeSpinsGiftPopup : PopupV3<Unit>
    {
#pragma warning disable 0649
        public ControlNode _pages;
        public BitmapTextNode _tITLE_0;
        public ButtonNode _startBtn;
        public BitmapTextNode _titleText;
        public BitmapTextNode _btnName;
#pragma warning restore 0649
        public FreeSpinsGiftPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {
            _btnName.TextLineRenderer.Text = AppResources.Popups_btnName_Start;
            // The popup carries no data back, so every close yields Unit.Nothing.
            _startBtn.Clicked += () => DoClose(Unit.Nothing);
        }

        public FreeSpinsGiftPopup WithFreeSpinsCount(int count)
        {
            _titleText.TextLineRenderer.Text = AppResources.Popups_title_YouHaveWon;
            // The number is shown on its own node, apart from the title text.
            _tITLE_0.TextLineRenderer.Text = count.ToString();
            // Page 1 goes with the "you have won" title; the gift variant below uses page 2.
            Pages_ShowPage1();
            return this;
        }

        public FreeSpinsGiftPopup WithGiftSpisCount(int count)
        {
            _titleText.TextLineRenderer.Text = AppResources.Popups_title_Your;
            _tITLE_0.TextLineRenderer.Text = count.ToString();
            Pages_ShowPage2();
            return this;
        }

        public void Pages_ShowPage1() => _pages.PostStateMachineEvent("ShowPage1");
        public void Pages_ShowPage2() => _pages.PostStateMachineEvent("ShowPage2");
        public void StartBtn_NoSoundHover() => _startBtn.PostStateMachineEvent("noSoundHover");
        public void StartBtn_YesSoundHover() => _startBtn.PostStateMachineEvent("yesSoundHover");
        public void StartBtn_Up() => _startBtn.PostStateMachineEvent("up");
        protected override void InitializeComponents()
        {
            _pages = _sceneObject.FindById<ControlNode>("Pages");
            _tITLE_0 = _sceneObject.FindById<BitmapTextNode>("TITLE_0");
            _startBtn = _sceneObject.FindById<ButtonNode>("StartBtn");
            _titleText = _sceneObject.FindById<BitmapTextNode>("TitleText");
            // BtnName is searched under the start button, so _startBtn must be found first.
            _btnName = _startBtn.FindById<BitmapTextNode>("BtnName");
            base.InitializeComponents();
        }
    }
}
