/*
 * Milestone win popup built on DoorsGameCoinsPopupBase, with the coin text in a multiline node and
 * the coin animation pinned to its own container. InitializeComponents looks up nodes by id before
 * the base initializes, so the overridden properties return live nodes. Both custom asset handler
 * maps start empty, so no asset is applied through them unless entries are added later. Collect
 * handling stays with the base class, since OnBtnCollectClicked is not overridden here.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using SF.Common.UI;
using BRITEVEX.DynamicAssets.API;
using System.Collections.Generic;
using Monosyne.Ext;
using static Monosyne.Ext.NodeExtensions;

namespace BRITEVEX.DoorsGame.View.Popups
{
    [SceneResource("DoorsGame/Popups/Milestone/sceneMilestone@.object", ScreenConstructor.Type2)]
    public class DoorsGameMilestoneWinView : DoorsGameCoinsPopupBase, ICustomizableViewItem
    {
        private readonly Dictionary<string, Action<System.IO.Stream>> _customGraphicAssetsHandlers =
            new Dictionary<string, Action<System.IO.Stream>>();

        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers =
            new Dictionary<string, Action<string>>();

        public ButtonNode _btnCollect;
        public BitmapTextNode _contentTxt;
        public MultilineBitmapTextNode _winTxt;
        public ControlNode _sound_appearing;
        public ControlNode _containerAnimation;
        
        protected override ButtonNode CollectButton => _btnCollect;

        /// <summary>
        /// The pin point is containerAnimation rather than the collect button, which is the
        /// difference from DoorsGameMilestoneUpgradeWinView.
        /// </summary>
        protected override ContainerNode CoinsAnimationPinPoint => _containerAnimation;

        protected override AbstractTextRendererNode CoinsText => _winTxt;

        public Dictionary<string, Action<System.IO.Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        public BitmapTextNode _txtBtn;

        public DoorsGameMilestoneWinView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
        }

        public void BtnCollect_Up()
        {
            _btnCollect.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Sound_appearing_StartSound and Sound_appearing_Default post "start_sound" and "default"
        /// to the sound_appearing node's state machine. This lets callers switch that node between
        /// those two states.
        /// </summary>
        public void Sound_appearing_StartSound()
        {
            _sound_appearing.PostStateMachineEvent("start_sound");
        }

        public void Sound_appearing_Default()
        {
            _sound_appearing.PostStateMachineEvent("default");
        }

        protected override void InitializeComponents()
        {
            _btnCollect = _sceneObject.FindById<ButtonNode>("btnCollect");
            _contentTxt = _sceneObject.FindById<BitmapTextNode>("contentTxt");
            _winTxt = _sceneObject.FindById<MultilineBitmapTextNode>("winTxt");
            _sound_appearing = _sceneObject.FindById<ControlNode>("sound_appearing");
            _containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");
            // txtBtn is a child of the collect button, so it is looked up only after btnCollect is
            // assigned.
            _txtBtn = _btnCollect.FindById<BitmapTextNode>("txtBtn");

            base.InitializeComponents();
        }
    }
}
