/*
 * Popup built on DoorsGamePopupWithFloatingText that binds a "popup" control and the content text
 * inside it. Its text asset key "almostHadText" is routed into that content line, and its graphics
 * handler dictionary is empty. Popup_Play and Popup_Default send "play" and "default" to the
 * control's state machine. The countdown timer is only passed on to the base class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.DynamicAssets.Implementation;

namespace BRITEVEX.DoorsGame.View.Popups
{
    [SceneResourceAttribute("DoorsGame/Popups/FindTheMole/sceneYouAlmostHad@.object")]
    public class DoorsGameGoNextCabinView : DoorsGamePopupWithFloatingText, ICustomizableViewItem
    {
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();

        public ControlNode _popup;
        public BitmapTextNode _contentTxt;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        public DoorsGameGoNextCabinView(ContainerNode node, IHierarchicContentManager contentManager, CountDownTimer timer)
            : base(node, contentManager, timer)
        {
            // The lambda reads _contentTxt when called, so applying the asset before
            // InitializeComponents has run would find the node unset.
            _customTextsAssetsHandlers = new Dictionary<string, Action<string>>
            {
                { "almostHadText", s => _contentTxt.TextLineRenderer.Text = s}
            };
        }

        /// <summary>
        /// Both methods depend on _popup, so they need InitializeComponents to have run first.
        /// </summary>
        public void Popup_Play()
        {
            _popup.PostStateMachineEvent("play");
        }

        public void Popup_Default()
        {
            _popup.PostStateMachineEvent("default");
        }

        protected override void InitializeComponents()
        {
            _popup = this._sceneObject.FindById<ControlNode>("popup");
            // The content text is searched under _popup rather than the scene root, so _popup must
            // be found first.
            this._contentTxt = _popup.FindById<BitmapTextNode>("contentTxt");
            base.InitializeComponents();
        }
    }
}
