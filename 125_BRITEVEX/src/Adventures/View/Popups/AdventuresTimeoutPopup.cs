/*
 * A popup with no model data. InitializeComponents finds its three nodes by id, and the
 * constructor then registers both _btn_close and _btn_goToLobby through HandleCloseButton. It
 * routes the single graphic asset key "header_logo" into _icon_container and accepts no text
 * assets. Btn_goToLobby_Up and Btn_close_Up only post "up" to their button's state machine.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.View.Customization;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.Adventures.View.Popups
{
    [SceneResource("Adventures/Popups/EndOfEvent/sceneEndOfEventPopup@.object", ScreenConstructor.Autofac, SceneVersion.Version3)]
    public class AdventuresTimeoutPopup : PopupV3<Unit>, ICustomizableViewItem
    {
        private WebImageNode _adventureIconNode;
        /// <summary>
        /// Left empty, so no text customization assets are routed to this popup.
        /// </summary>
        private Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();
        private Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
        public ContainerNode _icon_container;
        public ButtonNode _btn_goToLobby;
        public ButtonNode _btn_close;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        public AdventuresTimeoutPopup(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager, WebImageLoader webImageLoader)
            : base(rootNode, contentManager)
        {
            // Both buttons go through HandleCloseButton. The body reads these fields, so
            // InitializeComponents must already have assigned them.
            HandleCloseButton(_btn_close);
            HandleCloseButton(_btn_goToLobby);

            // The lambda reads _icon_container when it is invoked, passing the asset stream to
            // AddCustomImage with that node.
            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
            {
                {"header_logo", x => x.AddCustomImage(_icon_container) }
            };
        }

        public void Btn_goToLobby_Up()
        {
            _btn_goToLobby.PostStateMachineEvent("up");
        }

        public void Btn_close_Up()
        {
            _btn_close.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // All three nodes are direct lookups on _sceneObject, and the base call comes after
            // they are assigned.
            _icon_container = _sceneObject.FindById<ContainerNode>("icon_container");
            _btn_goToLobby = _sceneObject.FindById<ButtonNode>("btn_goToLobby");
            _btn_close = _sceneObject.FindById<ButtonNode>("btn_close");

            base.InitializeComponents();
        }
    }
}
