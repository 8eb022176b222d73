/*
 * Shows a popup whose title displays a formatted amount. It has OK and close buttons and a bottom
 * info area whose look is switched by posting named events to the scene's state machines.
 * InitializeComponents looks up the named nodes in the loaded scene, the constructor then wires
 * both buttons to close the popup, and WithAmount fills the title before display. Each public
 * Button and BottomInfo method posts one fixed event string, so those strings must match events
 * defined in the scene.
 */
using ContentSystem.Scenes;
using Core.Ext;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Trs.API.Contracts.UI;

namespace BRITEVEX.PiggyBank.View
{
    [SceneResource("Popups/PiggyBankPopups/scenePiggyBankPopup@.object", ScreenConstructor.CONTROL, SceneVersion.V3)]
    public class PiggyBankInfoPopup
        : PopupV3<Unit>
    {
        public ButtonNode          _okBtn;
        public ButtonNode          _closeBtn;
        public BitmapTextNode      _titleTxt;

        public ControlNode         _bottomInfo;
                       
        public BitmapTextNode      _infoTxt;
        
        private readonly IRewardsCustomizer _rewardsCustomizer;

        /// <summary>
        /// The button fields are assigned only in InitializeComponents, so this relies on them
        /// having been found during base construction. The OK button closes with Unit.Nothing as
        /// the popup result.
        /// </summary>
        public PiggyBankInfoPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager, IRewardsCustomizer rewardsCustomizer)
            : base(rootSceneObject, contentManager)
        {
            _rewardsCustomizer = rewardsCustomizer;
            HandleCloseButton(_closeBtn);
            _okBtn.Clicked += () => DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Sets the title from the amount with comma-grouped digits and returns the same popup so
        /// the call can be chained before showing it.
        /// </summary>
        public PiggyBankInfoPopup WithAmount(double amount)
        {
            _titleTxt.TextLineRenderer.Text = amount.ToCommaSeparatedString();
            return this;
        }

        public void ApplyTotalRewardsSocialView()
        {
            // Hands the bottom info node and the "ShowTrs" state name to the customizer and leaves
            // the presentation of that area to it.
            _rewardsCustomizer.Customize(_bottomInfo, "ShowTrs");
        }

        public void OkBtn_NoSoundHover()
        {
            _okBtn.PostStateMachineEvent("noSoundHover");
        }

        public void OkBtn_YesSoundHover()
        {
            _okBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void OkBtn_Up()
        {
            _okBtn.PostStateMachineEvent("up");
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        public void BottomInfo_ShowDefault()
        {
            _bottomInfo.PostStateMachineEvent("ShowDefault");
        }

        public void BottomInfo_ShowSR()
        {
            _bottomInfo.PostStateMachineEvent("ShowSR");
        }

        public void BottomInfo_ShowTrsOld()
        {
            _bottomInfo.PostStateMachineEvent("ShowTrsOld");
        }

        public void BottomInfo_ShowTrs()
        {
            _bottomInfo.PostStateMachineEvent("ShowTrs");
        }

        protected override void InitializeComponents()
        {
            _okBtn              = _sceneObject.FindById<ButtonNode>("OkBtn");
            _closeBtn           = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _titleTxt           = _sceneObject.FindById<BitmapTextNode>("TitleTxt");
 
            _bottomInfo         = _sceneObject.FindById<ControlNode>("BottomInfo");

            // Searched within the bottom info node rather than the whole scene, so _bottomInfo
            // must be found first.
            _infoTxt            = _bottomInfo.FindById<BitmapTextNode>("InfoTxt");

            base.InitializeComponents();
        }
    }
}
