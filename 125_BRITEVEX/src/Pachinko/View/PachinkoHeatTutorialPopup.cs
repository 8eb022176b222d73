/*
 * Runs a three-page help popup that the player pages through with left and right arrow buttons,
 * with one indicator dot per page. The only state is _currentPageNum, which MoveNext and
 * MovePrevious keep within MinPageNum..MaxPageNum. Every page change sends a "page_N" event to the
 * pages node, turns on the matching "dot_N" and turns the others off, then enables or disables
 * each arrow. The close button and the back button both close the popup with Unit.Nothing.
 */
namespace BRITEVEX.Pachinko.View
{
    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Events;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.UI;
    
    [SceneResource("PachinkoHeatTutorial/sceneBallinkoHeatTutorial@.object",
        ScreenConstructor.SceneRoot, SceneVersion.Default)]
    public class PachinkoHeatTutorialPopup : PopupV3<Unit>
    {
        #region Constructors

        /// <summary>
        /// The handlers below use the button fields right after the base constructor returns, so
        /// those nodes must already be resolved at that point.
        /// </summary>
        public PachinkoHeatTutorialPopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            _btnClose.Clicked += () => DoClose(Unit.Nothing);
            _btnArrowLeft.Clicked += MovePrevious;
            _btnArrowRight.Clicked += MoveNext;

            // _currentPageNum defaults to 0, so page 0 is the starting page and only its dot is
            // lit here.
            Dot_0_On();
        }

        #endregion

        #region Support methods

        /// <summary>
        /// Does nothing on the last page. Otherwise it steps forward and redraws, for example from
        /// page 1 to page 2.
        /// </summary>
        private void MoveNext()
        {
            if (_currentPageNum >= MaxPageNum)
            {
                return;
            }

            _currentPageNum++;
            ChangePage();
        }

        /// <summary>
        /// Mirror of MoveNext: ignored on page 0, otherwise it steps back one page and redraws.
        /// </summary>
        private void MovePrevious()
        {
            if (_currentPageNum <= MinPageNum)
            {
                return;
            }

            _currentPageNum--;
            ChangePage();
        }

        /// <summary>
        /// Builds event and node ids from the page number. For page 1 it sends "page_1" to _pages,
        /// then sends "on" to dot_1 and "off" to dot_0 and dot_2.
        /// </summary>
        private void ChangePage()
        {
            _pages.StateMachine.SendEvent(new ParamEvent<string>($"page_{_currentPageNum}"));

            // The bound is inclusive because MaxPageNum is the last page index, so dots 0 to 2 are
            // visited.
            for (int i = 0; i <= MaxPageNum; i++)
            {
                var dot = _ballinkoHeatTutorial.FindById<ControlNode>($"dot_{i}");
                // Dots are looked up by id on each change, and any id missing from the scene is
                // skipped instead of throwing.
                if (dot == null)
                {
                    continue;
                }

                string state = i == _currentPageNum ? "on" : "off";
                dot.StateMachine.SendEvent(new ParamEvent<string>(state));
            }

            HandleArrows();
        }

        /// <summary>
        /// Page 0 gives right enabled and left disabled, page 1 enables both, and page 2 gives
        /// right disabled and left enabled.
        /// </summary>
        private void HandleArrows()
        {
            SetRightArrowState(_currentPageNum < MaxPageNum);
            SetLeftArrowState(_currentPageNum > MinPageNum);
        }

        private void SetLeftArrowState(bool isEnabled)
        {
            if (isEnabled)
            {
                BtnArrowLeft_Up();
            }
            else
            {
                BtnArrowLeft_Dis();
            }
        }

        private void SetRightArrowState(bool isEnabled)
        {
            if (isEnabled)
            {
                BtnArrowRight_Up();
            }
            else
            {
                BtnArrowRight_Dis();
            }
        }

        #endregion

        /// <summary>
        /// The device back button closes the popup the same way the close button does.
        /// </summary>
        protected override void OnBackButton()
        {
            DoClose(Unit.Nothing);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the arrow handlers before base disposal so the buttons no longer call
                // into this popup.
                _btnArrowLeft.Clicked -= MovePrevious;
                _btnArrowRight.Clicked -= MoveNext;
            }

            base.Dispose(disposing);
        }

        #region State Machine interface

        /// <summary>
        /// Generated wrappers: each posts one fixed event name to one node.
        /// </summary>
        public void BtnArrowRight_NoSoundHover() =>
            _btnArrowRight.PostStateMachineEvent("noSoundHover");

        public void BtnArrowRight_YesSoundHover() =>
            _btnArrowRight.PostStateMachineEvent("yesSoundHover");

        public void BtnArrowRight_Up() =>
            _btnArrowRight.PostStateMachineEvent("up");

        public void BtnArrowRight_Dis() =>
            _btnArrowRight.PostStateMachineEvent("dis");

        public void Dot_2_Off() =>
            _dot_2.PostStateMachineEvent("off");

        public void Dot_2_On() =>
            _dot_2.PostStateMachineEvent("on");

        public void Dot_1_Off() =>
            _dot_1.PostStateMachineEvent("off");

        public void Dot_1_On() =>
            _dot_1.PostStateMachineEvent("on");

        public void Dot_0_Off() =>
            _dot_0.PostStateMachineEvent("off");

        public void Dot_0_On() =>
            _dot_0.PostStateMachineEvent("on");

        public void BtnArrowLeft_NoSoundHover() =>
            _btnArrowLeft.PostStateMachineEvent("noSoundHover");

        public void BtnArrowLeft_YesSoundHover() =>
            _btnArrowLeft.PostStateMachineEvent("yesSoundHover");

        public void BtnArrowLeft_Up() =>
            _btnArrowLeft.PostStateMachineEvent("up");

        public void BtnArrowLeft_Dis() =>
            _btnArrowLeft.PostStateMachineEvent("dis");

        public void Pages_Page0() =>
            _pages.PostStateMachineEvent("page_0");

        public void Pages_Page1() =>
            _pages.PostStateMachineEvent("page_1");

        public void Pages_Page2() =>
            _pages.PostStateMachineEvent("page_2");

        public void BtnClose_NoSoundHover() =>
            _btnClose.PostStateMachineEvent("noSoundHover");

        public void BtnClose_YesSoundHover() =>
            _btnClose.PostStateMachineEvent("yesSoundHover");

        public void BtnClose_Up() =>
            _btnClose.PostStateMachineEvent("up");

        #endregion

        #region Auto Generated Init Mehtods and Fields

        protected override void InitializeComponents()
        {
            // The root control is found first, then the buttons, dots and _pages beneath it. The
            // text nodes are looked up under _pages, so _pages must be set before them.
            _ballinkoHeatTutorial = _sceneObject.FindById<ControlNode>("ballinkoHeatTutorial");
            _btnArrowRight = _ballinkoHeatTutorial.FindById<ButtonNode>("btnArrowRight");
            _dot_2 = _ballinkoHeatTutorial.FindById<ControlNode>("dot_2");
            _dot_1 = _ballinkoHeatTutorial.FindById<ControlNode>("dot_1");
            _dot_0 = _ballinkoHeatTutorial.FindById<ControlNode>("dot_0");
            _btnArrowLeft = _ballinkoHeatTutorial.FindById<ButtonNode>("btnArrowLeft");
            _pages = _ballinkoHeatTutorial.FindById<ControlNode>("pages");
            _btnClose = _ballinkoHeatTutorial.FindById<ButtonNode>("btnClose");
            _txtHeatSpheres = _pages.FindById<LayeredBitmap2TextNode>("txtHeatSpheres");
            _txtLightThem = _pages.FindById<BitmapTextNode>("txtLightThem");
            _txtWillNotReset = _pages.FindById<MultilineBitmapTextNode>("txtWillNotReset");
            _txtReleases = _pages.FindById<BitmapTextNode>("txtReleases");
            _txtAddedEvery = _pages.FindById<MultilineBitmapTextNode>("txtAddedEvery");
            _txtInstantlyWin = _pages.FindById<BitmapTextNode>("txtInstantlyWin");
            _txtMoreBalls = _pages.FindById<LayeredBitmap2TextNode>("txtMoreBalls");
            _txtHeatSphere = _pages.FindById<LayeredBitmap2TextNode>("txtHeatSphere");
            _txtProgressSaved = _pages.FindById<LayeredBitmap2TextNode>("txtProgressSaved");
            _txtMiniSpheres = _pages.FindById<LayeredBitmap2TextNode>("txtMiniSpheres");

            base.InitializeComponents();
        }

        #endregion

        #region Private Scene Nodes

        public ControlNode _ballinkoHeatTutorial;
        public ButtonNode _btnArrowRight;
        public ControlNode _dot_2;
        public ControlNode _dot_1;
        public ControlNode _dot_0;
        public ButtonNode _btnArrowLeft;
        public ControlNode _pages;
        public ButtonNode _btnClose;
        public LayeredBitmap2TextNode _txtHeatSpheres;
        public BitmapTextNode _txtLightThem;
        public MultilineBitmapTextNode _txtWillNotReset;
        public BitmapTextNode _txtReleases;
        public MultilineBitmapTextNode _txtAddedEvery;
        public BitmapTextNode _txtInstantlyWin;
        public LayeredBitmap2TextNode _txtMoreBalls;
        public LayeredBitmap2TextNode _txtHeatSphere;
        public LayeredBitmap2TextNode _txtProgressSaved;
        public LayeredBitmap2TextNode _txtMiniSpheres;

        /// <summary>
        /// Index of the page shown. It starts at 0 and changes only through MoveNext and
        /// MovePrevious.
        /// </summary>
        private int _currentPageNum;
        private const  int MinPageNum = 0;
        /// <summary>
        /// ChangePage builds "page_N" and "dot_N" ids from this value, so the scene needs matching
        /// states and dots for each index up to it.
        /// </summary>
        private const  int MaxPageNum = 2;

        #endregion
    }
}
