/*
 * A one-button popup built from a scene resource, with two text lines and an OK button. After the
 * base constructor runs, the constructor registers the button with the base popup's close handling
 * and sets up text customization. Customization works through the ICustomizableViewItem
 * dictionaries: a matching text key writes into the first text line, and no graphic keys are
 * handled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Assets;
using SF.Common.UI;
using BRITEVEX.DynamicAssets.API;


namespace BRITEVEX.BlastGame.UI.Popups
{
	[SceneResource("BlastGame/Popups/GoAgain/sceneGoAgainPopup@.object")]
	public partial class BlastGameGoAgainPopup : PopupV3<Unit>, ICustomizableViewItem
	{
		public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
		public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

		/// <summary>
		/// This stays empty, so any custom graphic asset sent to this popup finds no handler.
		/// </summary>
		private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();
		private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;

		public ControlNode _goAgainPopup;

		public ContainerNode _textGoAgainLine1;
		public ContainerNode _textGoAgainLine2;
		public ButtonNode _btnOk;

		public BitmapTextNode _txt_line1;
		public BitmapTextNode _txt_line2;
		public BitmapTextNode _txt_mc_btn;
		#region Constructors

		public BlastGameGoAgainPopup(ContainerNode node, IHierarchicContentManager contentManager)
			: base(node, contentManager)
		{
			_customTextsAssetsHandlers = new Dictionary<string, Action<string>>
			{
				{ "goNextCycleLine1", s => _txt_line1.TextLineRenderer.Text = s }
			};
			// This uses _btnOk, so the lookups in InitializeComponents must already have run by
			// the time the constructor body starts.
			HandleCloseButton(_btnOk);
		}
		#endregion

		#region Public
		/// <summary>
		/// Sends "up" to the button's own state machine, so code can trigger the button's release.
		/// </summary>
		public void BtnOk_Up()
		{
			_btnOk.PostStateMachineEvent("up");
		}
		#endregion
		protected override void InitializeComponents()
		{
			// Each lookup searches inside the node found just before it, so the parent must be
			// resolved before its children.
			_goAgainPopup = _sceneObject.FindById<ControlNode>("GoAgainPopup");
			_textGoAgainLine1 = _goAgainPopup.FindById<ContainerNode>("textGoAgainLine1");
			_textGoAgainLine2 = _goAgainPopup.FindById<ContainerNode>("textGoAgainLine2");
			_btnOk = _goAgainPopup.FindById<ButtonNode>("btnOk");
			_txt_line1 = _textGoAgainLine1.FindById<BitmapTextNode>("txt_line1");
			_txt_line2 = _textGoAgainLine2.FindById<BitmapTextNode>("txt_line2");
			_txt_mc_btn = _btnOk.FindById<BitmapTextNode>("txt_mc_btn");

            base.InitializeComponents();
        }
	}
}
