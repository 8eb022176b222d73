/*
 * Binds the shiny-collect tutorial scene, loaded from the resource named in the attribute, to
 * code. Node fields are looked up by id when components initialize. Every show, hide or state
 * change is posted as an event name to the collectShiny node's state machine. Show and Hide return
 * awaitable tasks, while the CollectShiny_ methods post without waiting.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using JetBrains.Annotations;
using Lsl.Scene.UI;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.StateMachines;
using SF.Common.UI;
using BRITEVEX.Tutorial.Api.Handler.View;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.CollectShiny.View
{
    [SceneResource("SlotoCardsVer2/Popups/Onboarding/sceneShinyCollectOnboardingPopup@.object", ScreenConstructor.LslUi, SceneVersion.V3)]
    public class CollectShinyStepView : TutorialViewBase
    {
        public ControlNode _collectShiny;
        public MultilineBitmapTextNode _collectCardsShinySetTxt;
        public ContainerNode _btn;
        public BitmapTextNode _pressToContinueTxt;

        public CollectShinyStepView([NotNull] ContainerNode rootNode, [NotNull] IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public override Type EventType => typeof(Monosyne.Events.TouchEvent);

        public override Task Show()
        {
            return _collectShiny.PostStateMachineEventAsync("show");
        }

        public override Task Hide()
        {
            return _collectShiny.PostStateMachineEventAsync("hide");
        }

        /// <summary>
        /// These are the non-awaited counterparts of Show and Hide, plus the empty and idle states,
        /// and the caller gets no completion task back.
        /// </summary>
        public void CollectShiny_Empty()
        {
            _collectShiny.PostStateMachineEvent("empty");
        }
        
        public void CollectShiny_Idle()
        {
            _collectShiny.PostStateMachineEvent("idle");
        }
        
        public void CollectShiny_Show()
        {
            _collectShiny.PostStateMachineEvent("show");
        }
        
        public void CollectShiny_Hide()
        {
            _collectShiny.PostStateMachineEvent("hide");
        }

        protected override void InitializeComponents()
        {
            // The lookup order follows the node hierarchy: the other nodes are searched inside
            // _collectShiny, and _pressToContinueTxt inside _btn, so each parent must be found
            // first.
            _collectShiny = _sceneObject.FindById<ControlNode>("collectShiny");
            _collectCardsShinySetTxt = _collectShiny.FindById<MultilineBitmapTextNode>("collectCardsShinySetTxt");
            _btn = _collectShiny.FindById<ContainerNode>("btn");
            _pressToContinueTxt = _btn.FindById<BitmapTextNode>("pressToContinueTxt");

            // The base call comes after every field is assigned, so base initialization runs with
            // them set.
            base.InitializeComponents();
        }
    }
}
