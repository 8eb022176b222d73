/*
 * Welcome popup that inherits the timed and touch-to-close behaviour of
 * DoorsGamePopupWithFloatingText and adds one text asset hook. The "findTheMoleText" handler
 * writes into the line renderer of contentTxt2, while the graphic handler map stays empty.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using Monosyne.Content;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.DynamicAssets.API;
using static Monosyne.Ext.NodeExtensions;

namespace BRITEVEX.DoorsGame.View.Popups
{
    [SceneResource("DoorsGame/Popups/FindTheMole/sceneFindTheMole@.object", ScreenConstructor.Type2)]
    public class DoorsGameWelcomeView : DoorsGamePopupWithFloatingText, ICustomizableViewItem
    {
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers =
            new Dictionary<string, Action<Stream>>();

        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;
        
        public ControlNode _popup;
        public BitmapTextNode _contentTxt2;

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        public DoorsGameWelcomeView(ContainerNode node, IHierarchicContentManager contentManager, CountDownTimer countDown)
            : base(node, contentManager, countDown)
        {
            // The handler reads _contentTxt2 when it is invoked, so InitializeComponents must have
            // found that node first.
            _customTextsAssetsHandlers = new Dictionary<string, Action<string>>
            {
                {
                    "findTheMoleText", s => _contentTxt2.TextLineRenderer.Text = s
                }
            };
        }

        /// <summary>
        /// Popup_Play and Popup_Default drive the popup node's state machine with "play" and
        /// "default", so callers can start or reset it.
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
            _popup = _sceneObject.FindById<ControlNode>("popup");
            // contentTxt2 is looked up under the popup node, so popup must be assigned first.
            _contentTxt2 = _popup.FindById<BitmapTextNode>("contentTxt2");

            base.InitializeComponents();
        }
    }
}
