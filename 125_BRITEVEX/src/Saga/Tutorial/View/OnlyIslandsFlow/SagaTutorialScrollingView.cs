/*
 * A tutorial step with an empty scene whose Show just runs a completion callback supplied through
 * SetData. The step's show therefore lasts exactly as long as that callback's task.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Tutorial.Api.Handler.View;

namespace BRITEVEX.Saga.Tutorial.View.OnlyIslandsFlow
{
    [SceneResource("Saga/OnlyIslandsTutorial/sceneEmpty.object")]
    public class SagaTutorialScrollingView : TutorialViewBase, ITutorialWithData<Func<Task>>
    {
        public WidgetNode _popupEmpty;

        /// <summary>
        /// Show invokes this with no null check, so SetData has to be called before Show.
        /// </summary>
        private Func<Task> _completionCondition;

        public SagaTutorialScrollingView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public override float FadeCoefficient => 0.001f;

        public override bool CloseOnceShown => true;

        public void SetData(Func<Task> data)
        {
            this._completionCondition = data;
        }

        public override Task Show()
        {
            // The callback's own task is returned, so any waiting on Show ends when that condition
            // completes.
            return this._completionCondition();
        }

        protected override void InitializeComponents()
        {
            this._popupEmpty = this._sceneObject.FindById<WidgetNode>("popupEmpty");
            base.InitializeComponents();
        }
    }
}
