/*
 * Scene-backed popup that hosts the question table in a list container and closes with
 * Unit.Nothing when the back button is clicked. The presenter sizes its table from
 * ScrollContainerSize and inserts it through AddScroll.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Clans.Arena.Questions.View.Interface;
using System;

namespace BRITEVEX.Clans.Arena.Questions.View
{
    [SceneResource("Clans/QuestionsVer2/sceneClansQuestions@.object", ScreenConstructor.RightTop)]
    public class ClanQuestionPopup : PopupV3<Unit>, IClanQuestionPopup
    {
        public event Action Disposing = Stubs.Empty;

        public WidgetNode    _clansListContainer;
        public ButtonNode _backBtn;

        public ClanQuestionPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // _backBtn is set only in InitializeComponents, so that must have run before this
            // handler is attached.
            _backBtn.Clicked += () =>
            {
                DoClose(Unit.Nothing);
            };
        }

        public Size ScrollContainerSize => _clansListContainer.BoundingRect.Size();

        public void AddScroll(TableNode table)
        {
            this._clansListContainer.AddChild(table);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing is raised only on explicit disposal, and before the base class releases
            // the scene.
            if (disposing)
            {
                Disposing();
            }

            base.Dispose(disposing);
        }

        public void BackBtn_Up()
        {
            this._backBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            this._clansListContainer =
                this._sceneObject.FindById<WidgetNode>("clansListContainer");
            this._backBtn =
                this._sceneObject.FindById<ButtonNode>("backBtn");
            base.InitializeComponents();
        }
    }
}
