/*
 * Scene-backed view for a character's bubble. InitializeComponents resolves named scene nodes, and
 * the constructor adds two web image nodes: one for the avatar under the image container, and a
 * cached one for emoji inside the render-target branch. The interface methods turn presenter calls
 * into named state-machine events on those nodes, mostly through small one-event helpers. A button
 * click is relayed as OnClick, and explicit disposal raises Disposing before the base cleanup.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.Character.View.Factory;

namespace BRITEVEX.SocialLift.Character.View.Bubble
{
    [SceneResource("SocialLiftModule/FloorFeature/Characters/Bubble/sceneFloorCharacterBubble.object",
                   ScreenConstructor.Custom, SceneVersion.V140)]
    public class CharacterBubbleView : PopupV3<Unit>, ICharacterBubbleView
    {
        /// <summary>
        /// The constructor body uses _btnBubble, _image and _placeEmojiContainer, so
        /// InitializeComponents must have filled these fields before that body runs.
        /// </summary>
        public ControlNode _bubbleContainer;
        public ButtonNode _btnBubble;
        public ControlNode _on_fireTooltip;
        public ControlNode _on_fireIndication;
        public ProgressBarNode _inactiveCounter;
        
        public ControlNode _particle_object;
        public RenderTargetNode _rT_emoji;
        public ControlNode _tooltip_bigMegaWin;
        public ControlNode _sound_apply;
        public ControlNode _sound_flameOff;

        public ContainerNode _image;
        public ControlNode _render;
        public ContainerNode _placeEmojiContainer;
        
        /// <summary>
        /// Created in the constructor and attached as children of _image and _placeEmojiContainer.
        /// </summary>
        private WebImageNode _imageNode;
        private WebImageNode _emojiWebNode;

        /// <summary>
        /// Both events start with empty handlers, so they can be invoked with no subscriber.
        /// </summary>
        public event Action OnClick = () => { };
        public event Action Disposing = () => { };

        public CharacterBubbleView(ContainerNode rootNode, IHierarchicContentManager contentManager,
            IWebImageLoader webImageLoader) :
            base(rootNode, contentManager)
        {
            _btnBubble.Clicked += BtnBubble_OnClicked;
            _imageNode = AddWebNodeForAvatar(webImageLoader);
            _emojiWebNode = AddWebNodeForEmoji(webImageLoader);
        }

        private WebImageNode AddWebNodeForAvatar(IWebImageLoader webImageLoader)
        {
            var imageNode = new WebImageNode(_image.Game, webImageLoader, true);
            _image.AddChild(imageNode);
            return imageNode;
        }

        private WebImageNode AddWebNodeForEmoji(IWebImageLoader webImageLoader)
        {
            // Created as a WebImageCachedNode but stored in a WebImageNode field, so callers use
            // only the base API.
            var imageNode = new WebImageCachedNode(_placeEmojiContainer.Game,
                webImageLoader, true);
            _placeEmojiContainer.AddChild(imageNode);
            return imageNode;
        }

        public void SetAvatar(string avatarUrl)
        {
            _imageNode.Url = avatarUrl;
        }

        /// <summary>
        /// The URL is set first, then the render and particle nodes are sent to their default
        /// states before show and play. Each call therefore posts the full sequence from the
        /// default state.
        /// </summary>
        public void ShowEmoji(string emojiUrl)
        {
            _emojiWebNode.Url = emojiUrl;
            Render_Default();
            Render_Show();
            Particle_object_Default();
            Particle_object_Play();
        }

        /// <summary>
        /// Levels 0 to 3 map to animated indication events. Any other value posts nothing, so the
        /// indication keeps its previous state.
        /// </summary>
        public void ShowOnFireLevel(int level)
        {
            switch (level)
            {
                case 0:
                    On_fireIndication_Default();
                    return;
                case 1:
                    On_fireIndication_Level1();
                    return;
                case 2:
                    On_fireIndication_Level2();
                    return;
                case 3:
                    On_fireIndication_Level3();
                    return;
            }
        }
        
        /// <summary>
        /// Uses the same level mapping but posts the static states, so the level appears with no
        /// transition; out-of-range levels again change nothing.
        /// </summary>
        public void ShowOnFireLevelImmediately(int level)
        {
            switch (level)
            {
                case 0:
                    On_fireIndication_Default();
                    return;
                case 1:
                    On_fireIndication_StaticLevel1();
                    return;
                case 2:
                    On_fireIndication_StaticLevel2();
                    return;
                case 3:
                    On_fireIndication_StaticLevel3();
                    return;
            }
        }

        /// <summary>
        /// Clears the sprite frame sheet but leaves Url as it is.
        /// </summary>
        public void HideEmoji()
        {
            _emojiWebNode.SpriteFrameSheetReference = null;
        }

        private void BtnBubble_OnClicked()
        {
            OnClick();
        }

        public void ShowGreenBubble()
        {
            BubbleContainer_GreenBubble();
        }

        public void ShowPurpleBubble()
        {
            BubbleContainer_PurpleBubble();
        }

        public void ShowBigWinAnimation()
        {
            Tooltip_bigMegaWin_BigWin();
        }

        public void ShowMegaWinAnimation()
        {
            Tooltip_bigMegaWin_MegaWin();
        }

        /// <summary>
        /// Despite its name, the presenter passes a fraction from 0 to 1 here, not a value out of
        /// 100.
        /// </summary>
        public void SetInactiveCounterValue(float percent)
        {
            _inactiveCounter.Numeric.Value = percent;
        }

        /// <summary>
        /// Disposing is raised only on explicit disposal, not on the finalizer path, and always
        /// before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing.Invoke();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Every helper below posts one fixed event name, and each name must match a state defined
        /// in the scene's state machine for that node.
        /// </summary>
        public void BubbleContainer_GreenBubble()
        {
            _bubbleContainer.PostStateMachineEvent("greenBubble");
        }
        
        public void BubbleContainer_PurpleBubble()
        {
            _bubbleContainer.PostStateMachineEvent("purpleBubble");
        }

        public void BtnBubble_Up()
        {
            _btnBubble.PostStateMachineEvent("up");
        }
        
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
        /// The indication node has three animated level events and three static ones, plus a
        /// default event for level 0.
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
        /// ShowEmoji posts default then play here.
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
        /// The tooltip states are reached through ShowBigWinAnimation and ShowMegaWinAnimation.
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
        
        /// <summary>
        /// The two sound nodes each take a default event and a play event.
        /// </summary>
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

        /// <summary>
        /// Top-level nodes are looked up first, because _image, _render and _placeEmojiContainer
        /// are found inside _bubbleContainer, _rT_emoji and _render. The base call comes last,
        /// after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _bubbleContainer = _sceneObject.FindById<ControlNode>("bubbleContainer");
            _btnBubble = _sceneObject.FindById<ButtonNode>("btnBubble");
            _on_fireTooltip = _sceneObject.FindById<ControlNode>("on_fireTooltip");
            _on_fireIndication = _sceneObject.FindById<ControlNode>("on_fireIndication");
            _inactiveCounter = _sceneObject.FindById<ProgressBarNode>("inactiveCounter");
            
            _particle_object = _sceneObject.FindById<ControlNode>("particle_object");
            _rT_emoji = _sceneObject.FindById<RenderTargetNode>("RT_emoji");
            _tooltip_bigMegaWin = _sceneObject.FindById<ControlNode>("tooltip_bigMegaWin");
            _sound_apply = _sceneObject.FindById<ControlNode>("sound_apply");
            _sound_flameOff = _sceneObject.FindById<ControlNode>("sound_flameOff");

            _image = _bubbleContainer.FindById<ContainerNode>("image");
            _render = _rT_emoji.FindById<ControlNode>("render");
            _placeEmojiContainer = _render.FindById<ContainerNode>("PlaceEmojiContainer");

            base.InitializeComponents();
        }
    }
}
