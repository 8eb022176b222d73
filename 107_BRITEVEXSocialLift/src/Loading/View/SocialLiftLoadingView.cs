/*
 * Popup view for the lift loading scene, bound to named nodes of a scene object. The scene is
 * found either at the default Gold path or through the path pattern with a color filled in. Most
 * methods post one named event to a node's state machine; the two door methods return the posting
 * task so a caller can await them. Node lookups run in InitializeComponents, and the popup closes
 * itself with Unit.Nothing when Close is called.
 */
using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.SocialLift.Loading.View
{
    /// <summary>
    /// The {0} in the pattern takes the lift color; "Gold" fills it to the same path as the default
    /// resource.
    /// </summary>
    [SceneResource(
        path: "SocialLiftModule/FloorFeature/loading/sceneSociaLiftGold@.object", 
        constructor: ScreenConstructor.ByArmyLikeVersion)]
    [SceneResourcePathPattern("SocialLiftModule/FloorFeature/loading/sceneSociaLift{0}@.object")]
    public class SocialLiftLoadingView : PopupV3<Unit>, ISocialLiftLoadingView
    {
        /// <summary>
        /// Raised only on explicit disposal, before the base popup is torn down.
        /// </summary>
        public event Action Disposing = () => { };

        /// <summary>
        /// Public fields assigned in InitializeComponents; they are null until that runs.
        /// </summary>
        public ControlNode _root;
        public ControlNode _sound_bg;
        public ControlNode _txt_floor;
        public ControlNode _arrow;
        public BitmapTextNode _txt;

        public SocialLiftLoadingView(ContainerNode rootSceneObject, IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
        }

        [NotNull]
        [ItemNotNull]
        public Task ShowCloseDoorAnimation()
        {
            return _root.PostStateMachineEventAsync("close_door");
        }

        [NotNull]
        [ItemNotNull]
        public Task ShowOpenDoorAnimation()
        {
            // Posts the same "play" event as Root_Play, but returns the task so it can be awaited.
            return _root.PostStateMachineEventAsync("play");
        }

        public void SetFloorValue(string value)
        {
            _txt.ChangeText(value);
        }

        /// <summary>
        /// Closes the popup with the empty Unit result.
        /// </summary>
        public void Close()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Left empty, so the back button has no effect on this popup.
        /// </summary>
        protected override void OnBackButton()
        {
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing();
            }
            
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The Root_, Txt_floor_, Arrow_ and Sound_bg_ methods each post one state-machine event to
        /// their node and return no task.
        /// </summary>
        public void Root_Default()
        {
            _root.PostStateMachineEvent("default");
        }
        
        public void Root_Counting()
        {
            _root.PostStateMachineEvent("counting");
        }
        
        public void Root_Play()
        {
            _root.PostStateMachineEvent("play");
        }
        
        public void Root_CloseDoor()
        {
            _root.PostStateMachineEvent("close_door");
        }
        
        public void Txt_floor_Default()
        {
            _txt_floor.PostStateMachineEvent("default");
        }
        
        public void Txt_floor_Anim()
        {
            _txt_floor.PostStateMachineEvent("anim");
        }
        
        public void Arrow_Default()
        {
            _arrow.PostStateMachineEvent("default");
        }
        
        public void Arrow_Hide()
        {
            _arrow.PostStateMachineEvent("hide");
        }
        
        public void Sound_bg_Default()
        {
            _sound_bg.PostStateMachineEvent("default");
        }

        public void Sound_bg_SoundPlay()
        {
            _sound_bg.PostStateMachineEvent("sound_play");
        }

        public void Sound_bg_SoundFade()
        {
            _sound_bg.PostStateMachineEvent("sound_fade");
        }
        
        protected override void InitializeComponents()
        {
            // Order matters: txt_floor and arrow are searched under root, and txt under txt_floor,
            // so each parent must be found first; sound_bg is searched on the whole scene.
            _root = _sceneObject.FindById<ControlNode>("root");
            _sound_bg = _sceneObject.FindById<ControlNode>("sound_bg");
            _txt_floor = _root.FindById<ControlNode>("txt_floor");
            _arrow = _root.FindById<ControlNode>("arrow");
            _txt = _txt_floor.FindById<BitmapTextNode>("txt");
            // Base initialization runs only after the fields are bound.
            base.InitializeComponents();
        }
    }
}
