/*
 * Runs a three-page tutorial popup driven by the scene's state machine. The constructor wires the
 * arrow buttons and shows page 0. Each arrow click moves _currentPage by one, and SetActivePage
 * posts that page's event and updates both arrows, disabling whichever points past an end.
 * SetPowerUpDurationSec fills the two duration texts, and back or close ends the popup with an
 * empty result.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Adventures.Model;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Adventures.Model.FullInfo;
using SF.Common.Services;

namespace BRITEVEX.Adventures.View.Popups
{
    [SceneResource("Adventures/Tutorial/sceneTutorial@.object", constructor: ScreenConstructor.Dynamic)]
    public class AdventureInfoScreen : PopupV3<Unit>
    {
        /// <summary>
        /// Index into _pageActions, kept in 0..Length-1 only because SetActivePage disables the
        /// arrow that would leave that range.
        /// </summary>
        private int _currentPage = 0;
        private readonly Action[] _pageActions;

        public ControlNode _tutorial;
        public ButtonNode _btnLeft;
        public ButtonNode _btnRight;
        public BitmapTextNode _powerUpTxt;
        public BitmapTextNode _minutes;
        public ButtonNode _btn_close;

        public AdventureInfoScreen(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Array order is page order; adding an entry here adds a page and moves where the
            // right arrow disables.
            _pageActions = new Action[] {Tutorial_HowToQuest, Tutorial_JackpotWheel, Tutorial_PowerUp};

            _btnLeft.Clicked += OnLeftArrowClicked;
            _btnRight.Clicked += OnRightArrowClicked;

            SetActivePage();

            HandleCloseButton(_btn_close);
        }

        /// <summary>
        /// Both the Disabled flag and the matching visual state are set for each arrow; with three
        /// pages, page 1 enables both arrows and page 2 disables only the right one.
        /// </summary>
        private void SetActivePage()
        {
            _pageActions[_currentPage]();

            if (_currentPage == 0)
            {
                _btnLeft.Disabled = true;
                BtnLeft_Dis();
            }
            else
            {
                _btnLeft.Disabled = false;
                BtnLeft_Up();
            }

            if (_currentPage == _pageActions.Length - 1)
            {
                _btnRight.Disabled = true;
                BtnRight_Dis();
            }
            else
            {
                _btnRight.Disabled = false;
                BtnRight_Up();
            }
        }

        private void OnRightArrowClicked()
        {
            _currentPage++;
            SetActivePage();
        }

        private void OnLeftArrowClicked()
        {
            _currentPage--;
            SetActivePage();
        }
        
        /// <summary>
        /// Formats with minutes and seconds only, so hours are dropped from the mm:ss text: 90
        /// gives "01:30" and minutes "1", while 3700 gives "01:40" and minutes "1".
        /// </summary>
        public void SetPowerUpDurationSec(int duration)
        {
            var timeSpan = TimeSpan.FromSeconds(duration);
            string timeFormated = timeSpan.ToString("mm\\:ss");
            
            _powerUpTxt.TextRenderer.Text = timeFormated;
            _minutes.TextRenderer.Text = $"{timeSpan.Minutes}";
        }

        protected override void OnBackButton()
        {
            // Treats the back button like close, ending the popup with the default Unit.
            DoClose(default(Unit));
        }

        public void Tutorial_HowToQuest()
        {
            _tutorial.PostStateMachineEvent("howToQuest");
        }

        public void Tutorial_JackpotWheel()
        {
            _tutorial.PostStateMachineEvent("jackpotWheel");
        }

        public void Tutorial_PowerUp()
        {
            _tutorial.PostStateMachineEvent("PowerUp");
        }

        public void BtnLeft_NoSoundHover()
        {
            _btnLeft.PostStateMachineEvent("noSoundHover");
        }

        public void BtnLeft_YesSoundHover()
        {
            _btnLeft.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnLeft_Up()
        {
            _btnLeft.PostStateMachineEvent("up");
        }

        public void BtnLeft_Dis()
        {
            _btnLeft.PostStateMachineEvent("dis");
        }

        public void BtnRight_NoSoundHover()
        {
            _btnRight.PostStateMachineEvent("noSoundHover");
        }

        public void BtnRight_YesSoundHover()
        {
            _btnRight.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnRight_Up()
        {
            _btnRight.PostStateMachineEvent("up");
        }

        public void BtnRight_Dis()
        {
            _btnRight.PostStateMachineEvent("dis");
        }

        public void Btn_close_Up()
        {
            _btn_close.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Every node below except the tutorial itself is looked up under the tutorial node; the
        /// constructor's button wiring and its first SetActivePage need these fields.
        /// </summary>
        protected override void InitializeComponents()
        {
            _tutorial = _sceneObject.FindById<ControlNode>("tutorial");
            _btnLeft = _tutorial.FindById<ButtonNode>("btnLeft");
            _btnRight = _tutorial.FindById<ButtonNode>("btnRight");
            _powerUpTxt = _tutorial.FindById<BitmapTextNode>("PowerUpTxt");
            _minutes = _tutorial.FindById<BitmapTextNode>("minutes");
            _btn_close = _tutorial.FindById<ButtonNode>("btn_close");

            base.InitializeComponents();
        }
    }
}
