/*
 * Binds the information screen scene to code. InitializeComponents looks up the buttons and the
 * page container by id. The constructor forwards Back and Next clicks as events and closes the
 * popup from the return button. Pages are switched by sending a page event to the container's
 * state machine, and the other public methods post named events to single nodes' state machines.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.SocialLift.InformationScreen.View
{
    [SceneResource(@"SocialLiftModule/FloorFeature/InformationScreen/sceneInformationScreen@.object", ScreenConstructor.Unique, SceneVersion.V3)]
    public class SocialLiftInformationScreenPopup : PopupV3<Unit>, ISocialLiftInformationScreenPopup
    {
        public event Action Disposing = () => { };

        public event Action BackClicked = () => { };
        public event Action NextClicked = () => { };

        public ButtonNode _beck_to_game;
        public ButtonNode _back;
        public ButtonNode _next;
        public ControlNode _pages;
        public ControlNode _sound_button_1;
       
        /// <summary>
        /// The handlers below need the node fields to be assigned already when this body runs.
        /// </summary>
        public SocialLiftInformationScreenPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            _back.Clicked += () =>
            {
                BackClicked();
            };
            _next.Clicked += () =>
            {
                NextClicked();
            };
            _beck_to_game.Clicked += CloseClicked;
        }

        /// <summary>
        /// The index becomes the event name, so 0, 1 and 2 give page_0, page_1 and page_2, the same
        /// names Pages_Page0 to Pages_Page2 post.
        /// </summary>
        public void ShowPageByNumber(int pageIndex)
        {
            _pages.StateMachine.SendEvent(new Monosyne.Events.ParamEvent<string>($"page_{pageIndex}"));
        }

        /// <summary>
        /// Closes with Unit.Nothing, since the popup's result type is Unit.
        /// </summary>
        private void CloseClicked()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Disposing is raised only on the explicit dispose path, before base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing();
            }
            base.Dispose(disposing);
        }

        public void Beck_to_game_Up() 
        {
            _beck_to_game.PostStateMachineEvent("up");
        }
        public void Back_Up() 
        {
            _back.PostStateMachineEvent("up");
        }
        public void Next_Up() 
        {
            _next.PostStateMachineEvent("up");
        }
        public void Pages_Page0() 
        {
            _pages.PostStateMachineEvent("page_0");
        }
        public void Pages_Page1() 
        {
            _pages.PostStateMachineEvent("page_1");
        }
        public void Pages_Page2() 
        {
            _pages.PostStateMachineEvent("page_2");
        }
        public void Sound_button_1_Default() 
        {
            _sound_button_1.PostStateMachineEvent("default");
        }
        public void Sound_button_1_Play() 
        {
            _sound_button_1.PostStateMachineEvent("play");
        }
        /// <summary>
        /// Each field is bound to the scene node with the matching id before base initialization
        /// runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _beck_to_game = _sceneObject.FindById<ButtonNode>("beck_to_game");
            _back = _sceneObject.FindById<ButtonNode>("back");
            _next = _sceneObject.FindById<ButtonNode>("next");
            _pages = _sceneObject.FindById<ControlNode>("pages");
            _sound_button_1 = _sceneObject.FindById<ControlNode>("sound_button_1");
            base.InitializeComponents();
        }
    }
}
