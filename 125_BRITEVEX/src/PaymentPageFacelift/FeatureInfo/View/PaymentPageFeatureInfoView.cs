/*
 * Shows the payment page info popup: a single web image loaded from a URL into a background
 * holder, plus a close button. Touching the background closes the popup with result true, and the
 * close button is wired through the base popup's HandleCloseButton. The touch handler is added in
 * the constructor and removed in OnDeinitialize, so the two must stay paired.
 */
using System;
using Monosyne.Content;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.Network;
using BRITEVEX.FeatureInfo.API;

namespace BRITEVEX.PaymentPageFacelift.FeatureInfo.View
{
	[SceneResource(
		"PaymentPage/Popups/Info/scenePaymentPageInfoPopup@.object", ScreenConstructor.Default)]
	public class PaymentPageFeatureInfoView : PopupV3<bool>, IFeatureInfoView, IFeatureInfoVideoContentView
	{
		/// <summary>
		/// Created in the constructor and parented to the background holder; SetContent only swaps
		/// its URL.
		/// </summary>
		private readonly WebImageNode _imageObject;

		#region Components

		[ComponentField("BackgroundHolder")] public WidgetNode _backgroundHolder;
		[ComponentField("CloseBtn")] public ButtonNode _closeBtn;

		public event Action OnNextButtonInteraction;
		public event Action OnPrevButtonInteraction;
		public event Action OnVideoButtonInteraction;
		#endregion

		public PaymentPageFeatureInfoView(ContainerNode node, IHierarchicContentManager contentManager, IWebImageLoader webImageLoader) 
			: base(node, contentManager)
		{
			// SuppressEarlyClean is set so the image node is not cleaned up early while the popup
			// holds it.
			_imageObject = new WebImageNode(_sceneObject.Game, webImageLoader) {SuppressEarlyClean = true};
			_backgroundHolder.AddChild(_imageObject);
			Subscribe();
			HandleCloseButton(_closeBtn);
		}

		private void Subscribe()
		{
			_backgroundHolder.TouchEvent += OnTouch;
		}
		
		private void UnSubscribe()
		{
			_backgroundHolder.TouchEvent -= OnTouch;
		}

		private void OnTouch(WidgetNode widget, Monosyne.Events.AbstractTouchEvent evt)
		{
			DoClose(true);
		}

		public void SetContent(string url)
		{
			_imageObject.Url = url;
		}

		public void SetVideoButton(bool enabled)
		{
		}

		public void ToggleVideoButton(bool enabled)
		{
		}

		public void TogglePrevButton(bool disabled)
		{
		}
		
		public void ToggleNextButton(bool disabled)
		{
		}
		
		#region AbstractPopup override
		/// <summary>
		/// Calls the base deinitialization first and then drops the background touch handler.
		/// </summary>
		protected override void OnDeinitialize() {
            
            base.OnDeinitialize();
		    UnSubscribe();
        }

		protected override void OnBackButton()
		{
		}

        /// <summary>
        /// The three CloseBtn_ methods post named events to the close button's state machine,
        /// switching it between hover sounds and the up state.
        /// </summary>
        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }
        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }
		#endregion
	}
}
