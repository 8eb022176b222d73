/*
 * Drives a three-step intro tutorial popup whose visuals change when named events are posted to
 * the tutorialSteps node's state machine. InitializeComponents resolves the scene nodes by id. The
 * constructor then builds two parallel step tables, one animated and one static, plus a table of
 * step captions read from three template text nodes. ShowStep and ShowStepWithoutAnimation use the
 * same zero-based step to index a step table and the caption table, so index 0 is the intro, 1 is
 * step two and 2 is step three. Continue clicks are re-raised through ContinueClicked for a
 * presenter to handle, and HideTutorial lets the caller await the hide event.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.ClansMascot.Character.Tutorial.View
{
    [SceneResource("ClansMascot/Tutorial/" + "sceneIntroTutorial.object",
        ScreenConstructor.Slotomania, SceneVersion.Phone)]
    public class ClansMascotIntroTutorialView : PopupV3<Unit>
    {
        /// <summary>
        /// Animated transitions indexed by zero-based step. It must keep the same length and order
        /// as _stepsWithoutAnimation and _stepTexts, because one index selects from all three.
        /// </summary>
        private readonly Action[] _steps;
        /// <summary>
        /// Static counterparts used to resume at a step without replaying its transition. Index 0
        /// reuses the intro event, because no separate static intro event is posted.
        /// </summary>
        private readonly Action[] _stepsWithoutAnimation;
        /// <summary>
        /// Captions copied once at construction from the activStepTxt1..3 nodes, so later changes
        /// to those nodes are not reflected here.
        /// </summary>
        private readonly string[] _stepTexts;
        /// <summary>
        /// Starts with an empty handler so it can be invoked without a null check, even when nobody
        /// has subscribed.
        /// </summary>
        public event Action ContinueClicked = () => {};

        public ClansMascotIntroTutorialView(ContainerNode node, IHierarchicContentManager contentManager) 
            : base(node, contentManager)
        {
            _steps = new Action[]
            {
                TutorialSteps_Intro,
                TutorialSteps_Step2,
                TutorialSteps_Step3
            };

            _stepsWithoutAnimation = new Action[]
            {
                TutorialSteps_Intro,
                TutorialSteps_Step2Static,
                TutorialSteps_Step3Static
            };

            // Uses _continueBtn, which is assigned only in InitializeComponents, so that method
            // must already have run during base construction.
            _continueBtn.Clicked += () => ContinueClicked();

            _stepTexts = new[] { ActivStepTxt1Text, ActivStepTxt2Text, ActivStepTxt3Text };
        }

        public void ShowStepWithoutAnimation(int step)
        {
            // Steps past the end are ignored: with three entries, step 3 or higher changes neither
            // the visuals nor the caption.
            if (_stepsWithoutAnimation.Length > step)
            {
                _stepsWithoutAnimation[step]();
                ShowStepText(step);
            }
        }

        public void ShowStep(int step)
        {
            if (_steps.Length > step)
            {
                _steps[step]();
                ShowStepText(step);
            }
        }

        /// <summary>
        /// Copies the chosen caption into the single visible activStepTxt node rather than
        /// switching between the three template nodes.
        /// </summary>
        private void ShowStepText(int step)
        {
            if (_stepTexts.Length > step)
            {
                _activStepTxt.TextRenderer.Text = _stepTexts[step];
            }
        }

        /// <summary>
        /// Unlike TutorialSteps_Hide, which posts the same event and returns, this lets the caller
        /// wait for the hide before completing or tearing down.
        /// </summary>
        public async Task HideTutorial()
        {
            await _tutorialSteps.PostStateMachineEventAsync("hide");
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches from the parent node only on explicit disposal, before the base class
            // releases its resources.
            if (disposing)
                this.DetachFromParent();

            base.Dispose(disposing);
        }

        #region States
        public ControlNode _tutorialSteps;
        public BitmapTextNode _txt1Step2;
        public BitmapTextNode _txt2Step2;
        public BitmapTextNode _txt3Step2;
        public BitmapTextNode _txt4Step2;
        public BitmapTextNode _txt5Step2;
        public BitmapTextNode _txt6Step2;
        public BitmapTextNode _txt7Step2;
        public BitmapTextNode _txt8Step2;
        public ButtonNode _continueBtn;
        public BitmapTextNode _titleTxtStep1;
        public BitmapTextNode _txtStep1;
        public BitmapTextNode _txt4Step3;
        public ContainerNode _texts;
        public BitmapTextNode _activStepTxt;
        public BitmapTextNode _txt1Step3;
        public BitmapTextNode _txt2Step3;
        public BitmapTextNode _txt3Step3;
        public BitmapTextNode _activStepTxt1;
        public BitmapTextNode _activStepTxt2;
        public BitmapTextNode _activStepTxt3;

        public void TutorialSteps_Empty()
        {
            _tutorialSteps.PostStateMachineEvent("empty");
        }

        public void TutorialSteps_Intro()
        {
            _tutorialSteps.PostStateMachineEvent("intro");
        }

        public void TutorialSteps_Step1()
        {
            _tutorialSteps.PostStateMachineEvent("step1");
        }

        public void TutorialSteps_Step1Static()
        {
            _tutorialSteps.PostStateMachineEvent("step1Static");
        }

        public void TutorialSteps_Step2()
        {
            _tutorialSteps.PostStateMachineEvent("step2");
        }

        public void TutorialSteps_Step2Static()
        {
            _tutorialSteps.PostStateMachineEvent("step2Static");
        }

        public void TutorialSteps_Step3()
        {
            _tutorialSteps.PostStateMachineEvent("step3");
        }

        public void TutorialSteps_Step3Static()
        {
            _tutorialSteps.PostStateMachineEvent("step3Static");
        }

        public void TutorialSteps_Hide()
        {
            _tutorialSteps.PostStateMachineEvent("hide");
        }

        public void ContinueBtn_Up()
        {
            _continueBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// The activStepTxt1..3 templates are looked up under _texts rather than tutorialSteps, so
        /// _texts must be resolved before them.
        /// </summary>
        protected override void InitializeComponents()
        {
            _tutorialSteps = _sceneObject.FindById<ControlNode>("tutorialSteps");
            _txt1Step2 = _tutorialSteps.FindById<BitmapTextNode>("txt1Step2");
            _txt2Step2 = _tutorialSteps.FindById<BitmapTextNode>("txt2Step2");
            _txt3Step2 = _tutorialSteps.FindById<BitmapTextNode>("txt3Step2");
            _txt4Step2 = _tutorialSteps.FindById<BitmapTextNode>("txt4Step2");
            _txt5Step2 = _tutorialSteps.FindById<BitmapTextNode>("txt5Step2");
            _txt6Step2 = _tutorialSteps.FindById<BitmapTextNode>("txt6Step2");
            _txt7Step2 = _tutorialSteps.FindById<BitmapTextNode>("txt7Step2");
            _txt8Step2 = _tutorialSteps.FindById<BitmapTextNode>("txt8Step2");
            _continueBtn = _tutorialSteps.FindById<ButtonNode>("continueBtn");
            _titleTxtStep1 = _tutorialSteps.FindById<BitmapTextNode>("titleTxtStep1");
            _txtStep1 = _tutorialSteps.FindById<BitmapTextNode>("txtStep1");
            _txt4Step3 = _tutorialSteps.FindById<BitmapTextNode>("txt4Step3");
            _texts = _tutorialSteps.FindById<ContainerNode>("texts");
            _activStepTxt = _tutorialSteps.FindById<BitmapTextNode>("activStepTxt");
            _txt1Step3 = _tutorialSteps.FindById<BitmapTextNode>("txt1Step3");
            _txt2Step3 = _tutorialSteps.FindById<BitmapTextNode>("txt2Step3");
            _txt3Step3 = _tutorialSteps.FindById<BitmapTextNode>("txt3Step3");
            _activStepTxt1 = _texts.FindById<BitmapTextNode>("activStepTxt1");
            _activStepTxt2 = _texts.FindById<BitmapTextNode>("activStepTxt2");
            _activStepTxt3 = _texts.FindById<BitmapTextNode>("activStepTxt3");
            base.InitializeComponents();
        }

        /// <summary>
        /// Feeds _stepTexts[0]; the three getters map one to one onto step indices 0, 1 and 2.
        /// </summary>
        public string ActivStepTxt1Text
        {
            get
            {
                return _activStepTxt1.GetVisualText();
            }
        }

        public string ActivStepTxt2Text
        {
            get
            {
                return _activStepTxt2.GetVisualText();
            }
        }

        public string ActivStepTxt3Text
        {
            get
            {
                return _activStepTxt3.GetVisualText();
            }
        }
        #endregion
    }
}
