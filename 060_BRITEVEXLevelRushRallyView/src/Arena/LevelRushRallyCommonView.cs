/*
 * Hosts partial views inside a popup scene and drives the root scene's state machine. ShowView and
 * HideView route each view by its exact runtime type: the three milestone-succeed views go to the
 * completed container and any other type goes to the arena intro container. SetActive posts an
 * appear or hide event to the root node. InitializeComponents must resolve the nodes before any of
 * these methods run, because they all use the resolved fields.
 */
using Autofac;
using Facebook.Common.MVVM;
using SF.Common.Navigation;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using global::BRITEVEX.LevelRushRally.API.ViewContracts;
using global::BRITEVEX.LevelRushRally.API.ViewContracts.Data;
using global::BRITEVEX.LevelRushRally.View.ArenaChallenge;
using global::BRITEVEX.LevelRushRally.View.ArenaIntro;
using global::BRITEVEX.LevelRushRally.View.IntroAreYouSure;
using global::BRITEVEX.LevelRushRally.View.MilestoneSucceed;
using global::BRITEVEX.Viper.Extensions;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Utils.Input;
using ContentSystem.Scenes;


namespace BRITEVEX.LevelRushRally.View.Arena
{
    [SceneResource("LevelRushRally/RootPopups/sceneLRRallyRootPopups@.object", ScreenConstructor.FromFile, SceneVersion.v3)]

    public class LevelRushRallyCommonView : PopupV3<bool>, ILevelRushRallyCommonView
    {
        /// <summary>
        /// True posts "popupAppear" and false posts "hide" to the root node's state machine.
        /// </summary>
        public void SetActive(bool active)
        {
            if (active)
            {
                RootPopupsScene_PopupAppear();

            }
            else
            {
                RootPopupsScene_Hide();
            }
        }

        public void ShowView<T>(T partialView) where T : class
        {
            // A null view is ignored without error.
            if (partialView == null) return;
            // This is an exact type match, so a subclass of one of these views falls through to
            // the arena intro container.
            if (partialView.GetType() == typeof(LevelRushMilestoneSucceedCelebrationView))
            {
                _popupCompletedPlace.AddChild(partialView as AbstractNode);
                return;
            }

            if (partialView.GetType() == typeof(LevelRushMilestoneSucceedDecisionView))
            {
                _popupCompletedPlace.AddChild(partialView as AbstractNode);
                return;
            }

            if (partialView.GetType() == typeof(LevelRushMilestoneSucceedAreYouSureView))
            {
                _popupCompletedPlace.AddChild(partialView as AbstractNode);
                return;
            }
            // Any type other than the three above ends up here.
            _popupArenaIntroPlace.AddChild(partialView as AbstractNode);


        }



        /// <summary>
        /// The routing mirrors ShowView, so the view is removed from the same container it was
        /// added to; pass the instance that was shown.
        /// </summary>
        public void HideView<T>(T partialView) where T : class
        {
            if (partialView == null) return;
            if (partialView.GetType() == typeof(LevelRushMilestoneSucceedCelebrationView))
            {
                // The view is removed in Destroy mode rather than only detached.
                _popupCompletedPlace.RemoveChild(partialView as AbstractNode, Monosyne.Components.ComponentRemoveMode.Destroy);
                return;
            }

            if (partialView.GetType() == typeof(LevelRushMilestoneSucceedDecisionView))
            {
                _popupCompletedPlace.RemoveChild(partialView as AbstractNode, Monosyne.Components.ComponentRemoveMode.Destroy);
                return;
            }

            if (partialView.GetType() == typeof(LevelRushMilestoneSucceedAreYouSureView))
            {
                _popupCompletedPlace.RemoveChild(partialView as AbstractNode, Monosyne.Components.ComponentRemoveMode.Destroy);
                return;
            }
            _popupArenaIntroPlace.RemoveChild(partialView as AbstractNode, Monosyne.Components.ComponentRemoveMode.Destroy);


        }


        /// <summary>
        /// These stay null until InitializeComponents resolves them from the scene.
        /// </summary>
        public Monosyne.Scene.V3.ControlNode _rootPopupsScene;
        public Monosyne.Scene.V3.ContainerNode _popupAreYouSureScreenPlace;
        public Monosyne.Scene.V3.ContainerNode _popupCompletedPlace;
        public Monosyne.Scene.V3.ContainerNode _popupArenaChallengePlace;
        public Monosyne.Scene.V3.ContainerNode _popupDecisionScreenPlace;
        public Monosyne.Scene.V3.ContainerNode _popupCelebrationPlace;
        public Monosyne.Scene.V3.ContainerNode _popupArenaIntroPlace;
      

        public LevelRushRallyCommonView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }



    #region Commands


    /// <summary>
    /// The event names must match the states defined in the scene's state machine.
    /// </summary>
    public void RootPopupsScene_Hide() => _rootPopupsScene.PostStateMachineEvent("hide");

    public void RootPopupsScene_PopupAppear() => _rootPopupsScene.PostStateMachineEvent("popupAppear");

  #endregion
        protected override void InitializeComponents()
        {
            // The root is found in the loaded scene object, and each container is then searched
            // beneath it, so the root lookup has to come first.
            _rootPopupsScene = _sceneObject.FindById<ControlNode>("rootPopupsScene");
            _popupAreYouSureScreenPlace = _rootPopupsScene.FindById<ContainerNode>("popupAreYouSureScreenPlace");
            _popupCompletedPlace = _rootPopupsScene.FindById<ContainerNode>("popupCompletedPlace");
            _popupArenaChallengePlace = _rootPopupsScene.FindById<ContainerNode>("popupArenaChallengePlace");
            _popupDecisionScreenPlace = _rootPopupsScene.FindById<ContainerNode>("popupDecisionScreenPlace");
            _popupCelebrationPlace = _rootPopupsScene.FindById<ContainerNode>("popupCelebrationPlace");
            _popupArenaIntroPlace = _rootPopupsScene.FindById<ContainerNode>("popupArenaIntroPlace");
            
            
            
            // The base initialization runs only after all the fields are assigned.
            base.InitializeComponents();

        }

    }

}
