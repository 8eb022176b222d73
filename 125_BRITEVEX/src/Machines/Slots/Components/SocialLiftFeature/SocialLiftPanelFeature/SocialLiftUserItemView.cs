/*
 * Binds a character bubble scene to named nodes and exposes one method for each state-machine
 * event those nodes accept. InitializeComponents finds the nodes by id: most sit under the bubble
 * node, and the emoji render chain is nested under RT_emoji. Each wrapper posts a fixed event name
 * to one node. SocialLiftUserItem uses these wrappers to drive the bubble, fire indication, fire
 * tooltip, particle, render and flame-off sound, so the event names must match the scene's state
 * machines.
 */
namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftPanelFeature
{
    using ContentSystem;
    using Monosyne.Content;
    using Monosyne.Scene.V3;
    using System;
    using SF.Common.UI;
    using SF.Core.UI.Data;
    using Monosyne.Ext;
    using Monosyne.Utils;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;
    using ContentSystem.Scenes;
    using Core.Xml;
    using Monosyne.Tools;
    using SF.Core.Collections;
    using XLog;

    [SceneResource("SocialLiftModule/FloorFeature/Characters/Bubble/sceneSlotCharacterBubble.object", ScreenConstructor.Fullscreen, SceneVersion.Version1)]
    public class SocialLiftUserItemView :
        UIControlV3
    {
        /// <summary>
        /// Public node references that are null until InitializeComponents fills them.
        /// </summary>
        public ControlNode _bubble;
        public ControlNode _sound_Big_MegaWin;
        public ControlNode _sound_apply;
        public ControlNode _sound_flameOff;
        public ContainerNode _image;
        public ControlNode _on_fireTooltip;
        public ControlNode _on_fireIndication;
        public ControlNode _particle_object;
        public RenderTargetNode _rT_emoji;
        public ControlNode _tooltip_bigMegaWin;
        public ControlNode _render;
        public ContainerNode _placeEmojiContainer;
        /// <summary>
        /// Raised from Dispose only when disposing is true, before base disposal. It starts with an
        /// empty handler, so invoking it needs no null check.
        /// </summary>
        public event System.Action Disposing = delegate{};
        public SocialLiftUserItemView(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {}
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            Disposing();
            base.Dispose(disposing);
        }
        #region state machine events
        /// <summary>
        /// Bubble states: Clear returns to default, the own user gets active, other users get
        /// empty, and a special signal gets empty_notification.
        /// </summary>
        public void Bubble_Default()
        {
            _bubble.PostStateMachineEvent("default");
        }
        public void Bubble_Empty()
        {
            _bubble.PostStateMachineEvent("empty");
        }
        public void Bubble_EmptyNotification()
        {
            _bubble.PostStateMachineEvent("empty_notification");
        }
        public void Bubble_Active()
        {
            _bubble.PostStateMachineEvent("active");
        }
        /// <summary>
        /// Fire tooltip states by level; show_level_N is posted only when a deferred own-user
        /// change is replayed.
        /// </summary>
        public void On_fireTooltip_Default()
        {
            _on_fireTooltip.PostStateMachineEvent("default");
        }
        public void On_fireTooltip_ShowLevel1()
        {
            _on_fireTooltip.PostStateMachineEvent("show_level_1");
        }
        public void On_fireTooltip_ShowLevel2()
        {
            _on_fireTooltip.PostStateMachineEvent("show_level_2");
        }
        public void On_fireTooltip_ShowLevel3()
        {
            _on_fireTooltip.PostStateMachineEvent("show_level_3");
        }
        /// <summary>
        /// level_N is posted for live fire changes, static_level_N when a user is placed from room
        /// state, and default for no fire.
        /// </summary>
        public void On_fireIndication_Default()
        {
            _on_fireIndication.PostStateMachineEvent("default");
        }
        public void On_fireIndication_Level1()
        {
            _on_fireIndication.PostStateMachineEvent("level_1");
        }
        public void On_fireIndication_StaticLevel1()
        {
            _on_fireIndication.PostStateMachineEvent("static_level_1");
        }
        public void On_fireIndication_Level2()
        {
            _on_fireIndication.PostStateMachineEvent("level_2");
        }
        public void On_fireIndication_StaticLevel2()
        {
            _on_fireIndication.PostStateMachineEvent("static_level_2");
        }
        public void On_fireIndication_Level3()
        {
            _on_fireIndication.PostStateMachineEvent("level_3");
        }
        public void On_fireIndication_StaticLevel3()
        {
            _on_fireIndication.PostStateMachineEvent("static_level_3");
        }

        /// <summary>
        /// ShowEmoji posts these in default-then-play and default-then-show pairs on every emoji.
        /// </summary>
        public void Particle_object_Default()
        {
            _particle_object.PostStateMachineEvent("default");
        }
        public void Particle_object_Play()
        {
            _particle_object.PostStateMachineEvent("play");
        }
        public void Render_Default()
        {
            _render.PostStateMachineEvent("default");
        }
        public void Render_Show()
        {
            _render.PostStateMachineEvent("show");
        }
        /// <summary>
        /// These are the same event names that SocialLiftUserItem sends to this tooltip directly
        /// through its state machine.
        /// </summary>
        public void Tooltip_bigMegaWin_Default()
        {
            _tooltip_bigMegaWin.PostStateMachineEvent("default");
        }
        public void Tooltip_bigMegaWin_BigWin()
        {
            _tooltip_bigMegaWin.PostStateMachineEvent("big_win");
        }
        public void Tooltip_bigMegaWin_MegaWin()
        {
            _tooltip_bigMegaWin.PostStateMachineEvent("mega_win");
        }
        public void Sound_Big_MegaWin_Default()
        {
            _sound_Big_MegaWin.PostStateMachineEvent("default");
        }
        public void Sound_Big_MegaWin_Play()
        {
            _sound_Big_MegaWin.PostStateMachineEvent("play");
        }
        public void Sound_apply_Default()
        {
            _sound_apply.PostStateMachineEvent("default");
        }
        public void Sound_apply_Play()
        {
            _sound_apply.PostStateMachineEvent("play");
        }
        public void Sound_flameOff_Default()
        {
            _sound_flameOff.PostStateMachineEvent("default");
        }
        public void Sound_flameOff_Play()
        {
            _sound_flameOff.PostStateMachineEvent("play");
        }
        #endregion
        /// <summary>
        /// Order matters: RT_emoji must be found before render, and render before
        /// PlaceEmojiContainer, because each is searched inside the previous one.
        /// base.InitializeComponents runs only after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
		{
			// The sound nodes are searched from the scene object, while the remaining nodes are
			// searched within bubble.
			_bubble = _sceneObject.FindById<ControlNode>("bubble");
			_sound_Big_MegaWin = _sceneObject.FindById<ControlNode>("sound_Big_MegaWin");
			_sound_apply = _sceneObject.FindById<ControlNode>("sound_apply");
			_sound_flameOff = _sceneObject.FindById<ControlNode>("sound_flameOff");
			// SocialLiftUserItem looks up this same image container again by id to hold the
			// avatar.
			_image = _bubble.FindById<ContainerNode>("image");
			_on_fireTooltip = _bubble.FindById<ControlNode>("on_fireTooltip");
			_on_fireIndication = _bubble.FindById<ControlNode>("on_fireIndication");
			_particle_object = _bubble.FindById<ControlNode>("particle_object");
			_rT_emoji = _bubble.FindById<RenderTargetNode>("RT_emoji");
			_tooltip_bigMegaWin = _bubble.FindById<ControlNode>("tooltip_bigMegaWin");
			_render = _rT_emoji.FindById<ControlNode>("render");
			_placeEmojiContainer = _render.FindById<ContainerNode>("PlaceEmojiContainer");
			base.InitializeComponents();
        }
    }
}
