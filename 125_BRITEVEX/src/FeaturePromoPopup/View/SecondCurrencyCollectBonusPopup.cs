/*
 * Popup view for a second-currency reward, loaded from the scene named in SceneResource.
 * InitializeComponents looks up its nodes by id under gemsRewardPopup. The controller then fills
 * the title, amount and message texts and may swap the default background for an image stream.
 * Both the collect and close buttons close the popup with Unit.Nothing.
 */
using Monosyne;
using Monosyne.Content;
using SF.Common.UI;
using BRITEVEX.FeaturePromoPopup.View.Contract;
using System.Collections.Generic;
using System.IO;
using ContentSystem.Scenes;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using SF.Common.UI.Controls.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.FeaturePromoPopup.View
{
	[SceneResource("Gems/Popups/Reward/sceneGemsRewardPopup@.object", ScreenConstructor.None, SceneVersion.V3)]
	public class SecondCurrencyCollectBonusPopup : PopupV3<Unit>, IFeaturePromoPopupView
	{
		private readonly Game _game;
		public ControlNode _gemsRewardPopup;
		public ControlNode _defaultBackground;
		public ControlNode _dynamicBackground;
		public BitmapTextNode _txt_message;
		public BitmapTextNode _txt_gemsAmount;
		public MultilineBitmapTextNode _txt_title;
		public ButtonNode _btn_collect;
		public ButtonNode _closeBtn;
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(SecondCurrencyCollectBonusPopup));

		public SecondCurrencyCollectBonusPopup(ContainerNode node, IHierarchicContentManager contentManager, Game game)
			: base(node, contentManager)
		{
			// The buttons must already be found by the time the constructor body runs; Dispose
			// removes both handlers again.
			_closeBtn.Clicked += OnCloseClicked;
			_btn_collect.Clicked += OnCloseClicked;
			_game = game;
		}

		public void SetTexts(Dictionary<string, string> texts, int amount)
		{
			string text = "";
			string value;
			if (texts.TryGetValue("titleTextLine0", out value))
			{
				text += value;
			}
			if (texts.TryGetValue("titleTextLine1", out value))
			{
				text += "\r\n" + value;
			}
			_txt_title.TextRenderer.Text = text;
			_txt_gemsAmount.TextRenderer.Text = amount.ToCommaSeparatedString();
			_txt_message.TextRenderer.Text = (texts.TryGetValue("bottomText", out value) ? value : string.Empty);
		}

		public void SetDynamicBackground(Stream imageStream)
		{
			Log.Info("SetDynamicBackground");
			// Hides the default background and replaces anything already under the dynamic one
			// with a single node reading the given stream.
			_defaultBackground.Hidden = true;
			_dynamicBackground.Hidden = false;
			ImageStreamNode node = new ImageStreamNode(_game);
			node.SetStream(imageStream);
			_dynamicBackground.RemoveAllChildren();
			_dynamicBackground.AddChild(node);
		}

		private void OnCloseClicked()
		{
			DoClose(Unit.Nothing);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_closeBtn.Clicked -= OnCloseClicked;
				_btn_collect.Clicked -= OnCloseClicked;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each of these methods forwards a fixed event name to its button's state machine.
		/// </summary>
		public void Btn_collect_NoSoundHover()
		{
			_btn_collect.PostStateMachineEvent("noSoundHover");
		}

		public void Btn_collect_YesSoundHover()
		{
			_btn_collect.PostStateMachineEvent("yesSoundHover");
		}

		public void Btn_collect_Up()
		{
			_btn_collect.PostStateMachineEvent("up");
		}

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

		protected override void InitializeComponents()
		{
			// All nodes are looked up under gemsRewardPopup, which is itself found in the scene
			// object, before the base initialization runs.
			_gemsRewardPopup = _sceneObject.FindById<ControlNode>("gemsRewardPopup");
			_defaultBackground = _gemsRewardPopup.FindById<ControlNode>("DefaultBackground");
			_dynamicBackground = _gemsRewardPopup.FindById<ControlNode>("DynamicBackground");
			_txt_message = _gemsRewardPopup.FindById<BitmapTextNode>("txt_message");
			_txt_gemsAmount = _gemsRewardPopup.FindById<BitmapTextNode>("txt_gemsAmount");
			_txt_title = _gemsRewardPopup.FindById<MultilineBitmapTextNode>("txt_title");
			_btn_collect = _gemsRewardPopup.FindById<ButtonNode>("btn_collect");
			_closeBtn = _gemsRewardPopup.FindById<ButtonNode>("CloseBtn");
			base.InitializeComponents();
		}
	}
}
