/*
 * Shows a lose popup that plays its show and then its hide state-machine animation, awaiting each
 * one, and then closes itself with no result. The constructor starts this flow, so the popup needs
 * no further calls.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ContentSystem.Scenes;
using SF.Common.UI;

namespace BRITEVEX.Baccarat.UI.View
{
	#region BaccaratLosePopup
	[SceneResourcePathPattern("BaccaratModule/BaccaratService_{0}/lose@.object")]
	[SceneResource(
	    "BaccaratModule/BaccaratService_491/lose@.object",
        ScreenConstructor.V3, SceneVersion.V3)]
    public class BaccaratLosePopup : PopupV3<Unit>
    {
        #region Internal

	    public ControlNode _popup;

	    public BaccaratLosePopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager) 
	    {
	        AnimationFlow();
	    }

	    /// <summary>
	    /// This is async void, so callers cannot await it. DoClose runs only after both awaits
	    /// complete.
	    /// </summary>
	    private async void AnimationFlow()
	    {
	        await _popup.PostStateMachineEventAsync("show");
	        await _popup.PostStateMachineEventAsync("hide");
	        DoClose(Unit.Nothing);
	    }


        public void Popup_Default()
        {
            _popup.PostStateMachineEvent("default");
        }

        public void Popup_Show()
        {
            _popup.PostStateMachineEvent("show");
        }

        public void Popup_Hide()
        {
            _popup.PostStateMachineEvent("hide");
        }

        #endregion
        protected override void InitializeComponents()
        {
            // The constructor's AnimationFlow uses _popup, so this lookup must already have run by
            // then.
            _popup = _sceneObject.FindById<ControlNode>("popup");
            base.InitializeComponents();
        }
    }
    
	#endregion
}
