using ContentSystem;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.Common;
using System;
using SF.Common.UI;
using ContentSystem.Scenes;

namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature.OnFire.Multiplier
{
    /// <summary>
    /// This view wraps the multiplier scene. Each public method posts one state name to one node's
    /// state machine, and the state names must match those defined in the scene asset.
    /// </summary>
    [SceneResource("SocialLiftModule/SlotFeature/OnFire/Multiplier/scene.object", ScreenConstructor.VXS, SceneVersion.V3)]
    public class SocialLiftOnFireMultipliersView : UIControlV3
    {
        public ControlNode _fire; // path: root -> fire
        public ControlNode _multiplier; // path: root -> multiplier
        public ControlNode _sound_lvl2; // path: root -> sound_lvl2
        public ControlNode _sound_lvl3; // path: root -> sound_lvl3
        public BitmapTextNode _coins_multiplier; // path: root -> multiplier -> coins_multiplier
        
        /// <summary>
        /// Starts with an empty delegate, so raising it with no subscribers never throws.
        /// </summary>
        public event Action Disposing = delegate { };
        
        public SocialLiftOnFireMultipliersView(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) 
            : base(rootSceneObject, contentManager)
        {
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Raised only on explicit disposal, not from a finalizer.
                Disposing();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// State: default<br />
        /// Node: fire
        /// </summary>
        public void Fire_Default()
        {
            _fire.PostStateMachineEvent("default");
        }
        
        /// <summary>
        /// State: blue_big<br />
        /// Node: fire
        /// </summary>
        public void Fire_BlueBig()
        {
            _fire.PostStateMachineEvent("blue_big");
        }
        
        /// <summary>
        /// State: pink_big<br />
        /// Node: fire
        /// </summary>
        public void Fire_PinkBig()
        {
            _fire.PostStateMachineEvent("pink_big");
        }
        
        /// <summary>
        /// State: blue_small<br />
        /// Node: fire
        /// </summary>
        public void Fire_BlueSmall()
        {
            _fire.PostStateMachineEvent("blue_small");
        }
        
        /// <summary>
        /// State: pink_small<br />
        /// Node: fire
        /// </summary>
        public void Fire_PinkSmall()
        {
            _fire.PostStateMachineEvent("pink_small");
        }
        
        /// <summary>
        /// State: default<br />
        /// Node: multiplier
        /// </summary>
        public void Multiplier_Default()
        {
            _multiplier.PostStateMachineEvent("default");
        }
        
        /// <summary>
        /// State: show_small<br />
        /// Node: multiplier
        /// </summary>
        public void Multiplier_ShowSmall()
        {
            _multiplier.PostStateMachineEvent("show_small");
        }
        
        /// <summary>
        /// State: static_small<br />
        /// Node: multiplier
        /// </summary>
        public void Multiplier_StaticSmall()
        {
            _multiplier.PostStateMachineEvent("static_small");
        }
        
        /// <summary>
        /// State: show_big<br />
        /// Node: multiplier
        /// </summary>
        public void Multiplier_ShowBig()
        {
            _multiplier.PostStateMachineEvent("show_big");
        }
        
        /// <summary>
        /// State: static_big<br />
        /// Node: multiplier
        /// </summary>
        public void Multiplier_StaticBig()
        {
            _multiplier.PostStateMachineEvent("static_big");
        }
        
        /// <summary>
        /// State: default<br />
        /// Node: sound_lvl2
        /// </summary>
        public void Sound_lvl2_Default()
        {
            _sound_lvl2.PostStateMachineEvent("default");
        }
        
        /// <summary>
        /// State: play<br />
        /// Node: sound_lvl2
        /// </summary>
        public void Sound_lvl2_Play()
        {
            _sound_lvl2.PostStateMachineEvent("play");
        }
        
        /// <summary>
        /// State: default<br />
        /// Node: sound_lvl3
        /// </summary>
        public void Sound_lvl3_Default()
        {
            _sound_lvl3.PostStateMachineEvent("default");
        }
        
        /// <summary>
        /// State: play<br />
        /// Node: sound_lvl3
        /// </summary>
        public void Sound_lvl3_Play()
        {
            _sound_lvl3.PostStateMachineEvent("play");
        }
        
        /// <summary>
        /// The fields are found by scene id, and each method above relies on them. coins_multiplier
        /// is searched only under the multiplier node.
        /// </summary>
        protected override void InitializeComponents()
        {
            _fire = _sceneObject.FindById<ControlNode>("fire");
            _multiplier = _sceneObject.FindById<ControlNode>("multiplier");
            _sound_lvl2 = _sceneObject.FindById<ControlNode>("sound_lvl2");
            _sound_lvl3 = _sceneObject.FindById<ControlNode>("sound_lvl3");
            // The multiplier node must exist before this search, so the order of these lookups
            // matters.
            _coins_multiplier = _multiplier.FindById<BitmapTextNode>("coins_multiplier");
            
            base.InitializeComponents();
        }
    }
}
