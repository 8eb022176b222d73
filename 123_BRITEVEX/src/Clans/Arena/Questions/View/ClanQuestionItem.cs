/*
 * Scene-backed row of the question list: a question line, a tap target and a collapsible answer
 * block. Opening and closing post named state-machine events to the answer container and the
 * button, in opposite directions. The item presenter reads AnswerResponseHeight to size the
 * expanded row and writes SizeOfItem to resize it.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.Utils;
using BRITEVEX.Clans.Arena.Questions.View.Interface;

namespace BRITEVEX.Clans.Arena.Questions.View
{
    [SceneResource("Clans/QuestionsVer2/sceneClansItem.object", ScreenConstructor.RightTop)]
    public class ClanQuestionItem : ScrollItemResizableNode, IClanQuestionItem
    {
        public BitmapTextNode   _questionTxt;
        public ControlNode      _answerContainer;
        public WidgetNode       _openBtn;
        public LinearLayoutGroupNode _openLayout;
        public LinearLayoutGroupNode _answerBlockLayout;

        public MultilineBitmapTextNode _answerTxt;

        /// <summary>
        /// Both start with an empty handler, so they can be raised without a null check.
        /// </summary>
        public event Action Clicked = Stubs.Empty;
        public event Action Disposing = Stubs.Empty;

        public ClanQuestionItem(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // _openBtn is assigned only in InitializeComponents, so that must have run during base
            // construction before this line.
            _openBtn.TouchEvent += OnTouchEvent;
        }

        public Size SizeOfItem
        {
            get => ItemSize;
            set => ItemSize = value;
        }

        public int AnswerResponseHeight
        {
            get
            {
                // Truncates the answer layout's preferred height to int. The presenter adds this
                // to the collapsed height, so a preferred 180.6 over a 100-pixel row gives 280.
                _openLayout.LinearLayoutGroup.GetElementInfo(out var info);
                return (int)info.Height.PrefferedSize;
            }
        }

        public void OpenAnswer()
        {
            // The button gets the opposite event to the answer container: opening the answer
            // closes the button, and CloseAnswer reverses both.
            AnswerContainer_Open();
            OpenBtn_Close();
        }

        public void CloseAnswer()
        {    
            AnswerContainer_Close();
            OpenBtn_Open();
        }

        public void SetQuestionText(string question)
        {
            _questionTxt.TextLineRenderer.Text = question;
        }

        public void SetAnswerText(string answer)
        {
            _answerTxt.TextBlockRenderer.Text = answer;
        }

        private void OnTouchEvent(WidgetNode widget, Monosyne.Events.AbstractTouchEvent e)
        {
            // Only taps raise Clicked and are accepted; other touch events are left unaccepted.
            if (e is Monosyne.Events.TapEvent)
            {
                Clicked();
                e.Accept();
                return;
            }
        }

        public void AnswerContainer_Close()
        {
            _answerContainer.PostStateMachineEvent("close");
        }

        public void AnswerContainer_Open()
        {
            _answerContainer.PostStateMachineEvent("open");
        }

        public void OpenBtn_Open()
        {
            _openBtn.PostStateMachineEvent("open");
        }

        public void OpenBtn_Close()
        {
            _openBtn.PostStateMachineEvent("close");
        }

        /// <summary>
        /// From answerContainer down to answerTxt, each lookup searches inside the node found just
        /// before it.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._questionTxt =
                this._sceneObject.FindById<BitmapTextNode>("questionTxt");
            this._answerContainer =
                this._sceneObject.FindById<ControlNode>("answerContainer");
            this._openBtn =
                this._sceneObject.FindById<WidgetNode>("openBtn");
            this._openLayout =
                this._answerContainer.FindById<LinearLayoutGroupNode>("openLayout");
            this._answerBlockLayout =
                this._openLayout.FindById<LinearLayoutGroupNode>("answerBlockLayout");
            this._answerTxt =
                this._answerBlockLayout.FindById<MultilineBitmapTextNode>("answerTxt");
            base.InitializeComponents();
        }
    }
}
