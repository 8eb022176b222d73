/*
 * Shows a free battles promo popup loaded from a scene resource. InitializeComponents looks up
 * each node field by its scene id before the base initialization runs. The constructor body
 * subscribes the close and collect buttons to the same handler, so it needs those fields already
 * set. Both buttons close the popup with no result, and Dispose removes both subscriptions.
 * SetDynamicBackground swaps the default background for an image read from a stream, and SetTexts
 * fills the title and message from a key-to-text dictionary.
 */
using System.Collections.Generic;
using System.IO;
using Linq.Extras;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Contracts.AssetLoading.Registry.FilePaths;
using BRITEVEX.FeaturePromoPopup.View.Contract;
using XLog;

namespace BRITEVEX.FeaturePromoPopup.View
{
    [SceneResource("Gems/Popups/Reward/sceneHeadToHeadPopup.object")]
    public class FreeBattlesPromoPopup : PopupV3<Unit>, IFeaturePromoPopupView
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("FreeBattlesPromoPopup");
	    private readonly Game _game;

	    public ControlNode _defaultBackground;
        public ControlNode _dynamicBackground;

        public ButtonNode _btn_collect;
        public ButtonNode _closeBtn;

        public BitmapTextNode _txt_message;
        public MultilineBitmapTextNode _txt_title;

        public FreeBattlesPromoPopup(ContainerNode node, IHierarchicContentManager contentManager, Game game)
            : base(node, contentManager)
        {
            _closeBtn.Clicked += OnCloseClicked;
            _btn_collect.Clicked += OnCloseClicked;

	        _game = game;
        }

	    public void SetDynamicBackground(Stream imageStream)
	    {
            Log.Info("SetDynamicBackground");

			// This class never shows the default background again, so the switch lasts for the
			// rest of the popup's life.
			_defaultBackground.Hidden = true;
            _dynamicBackground.Hidden = false;

            // Removing all children before adding the new node leaves exactly one image under the
            // dynamic container after each call.
            var newImageNode = new ImageStreamNode(_game);

            newImageNode.SetStream(imageStream);

            _dynamicBackground.RemoveAllChildren();
            _dynamicBackground.AddChild(newImageNode);
	    }

        public virtual void SetTexts(Dictionary<string, string> texts, int amount)
        {
            string text;
            // The title is replaced only when its key is present and the text is not null or
            // empty; otherwise the scene's own title stays.
            if (texts.TryGetValue(FeaturePromoPopupAssetsTypesComposer.TitleTextLine0, out text) && !text.IsNullOrEmpty())
            {
                _txt_title.TextRenderer.Text = text;
            }

            // The message key depends on amount. For amount 3 the BottomText entry is used. For 1,
            // 0 or a negative amount the TitleTextLine1 entry is used.
            var bottomTextKey = amount > 1 ? FeaturePromoPopupAssetsTypesComposer.BottomText : FeaturePromoPopupAssetsTypesComposer.TitleTextLine1;
            if (texts.TryGetValue(bottomTextKey, out text))
            {
                // Unlike the title, an empty text is applied here. The text is a format string
                // with amount as {0}, so "{0} battles" with amount 3 becomes "3 battles". A
                // placeholder beyond {0} makes string.Format throw FormatException.
                _txt_message.TextRenderer.Text = string.Format(text, amount);
            }
        }

        /// <summary>
        /// Both buttons route here, so collect and close end the popup the same way.
        /// </summary>
        private void OnCloseClicked()
        {
            DoClose(Unit.Nothing);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // These unsubscriptions run only on explicit disposal and mirror the two
                // subscriptions made in the constructor.
                _closeBtn.Clicked -= OnCloseClicked;
                _btn_collect.Clicked -= OnCloseClicked;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Posts the event name, as given, to the collect button's state machine; the three close
        /// button methods below do the same for the close button.
        /// </summary>
        public void Btn_collect_NoSoundHover() => _btn_collect.PostStateMachineEvent("noSoundHover");
			
        public void Btn_collect_YesSoundHover() => _btn_collect.PostStateMachineEvent("yesSoundHover");
			
        public void Btn_collect_Up() => _btn_collect.PostStateMachineEvent("up");
			
        public void CloseBtn_NoSoundHover() => _closeBtn.PostStateMachineEvent("noSoundHover");
			
        public void CloseBtn_YesSoundHover() => _closeBtn.PostStateMachineEvent("yesSoundHover");
			
        public void CloseBtn_Up() => _closeBtn.PostStateMachineEvent("up");

        /// <summary>
        /// Each id must exist in the scene named on the class attribute, or the field it fills is
        /// left without a node.
        /// </summary>
        protected override void InitializeComponents()
        {
            _defaultBackground = _sceneObject.FindById<ControlNode>("DefaultBackground");
            _dynamicBackground = _sceneObject.FindById<ControlNode>("DynamicBackground");
            _btn_collect = _sceneObject.FindById<ButtonNode>("btn_collect");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _txt_message = _sceneObject.FindById<BitmapTextNode>("txt_message");
            _txt_title = _sceneObject.FindById<MultilineBitmapTextNode>("txt_title");
            base.InitializeComponents();
        }
    }
}
