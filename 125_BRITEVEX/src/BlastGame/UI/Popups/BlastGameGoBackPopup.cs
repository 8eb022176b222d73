/*
 * A one-button popup built from the inactive-board scene, with one multiline text and a button. It
 * follows the same pattern as the go-again popup: the control lookups fill the public fields, the
 * constructor hands the button to the base popup's close handling, and one custom text key can
 * replace the tooltip text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.DynamicAssets.API;


namespace BRITEVEX.BlastGame.UI.Popups
{
	[SceneResource("BlastGame/Popups/Inactive/sceneBlastGameInactive@.object")]
	public partial class BlastGameGoBackPopup : PopupV3<Unit>, ICustomizableViewItem
	{
		public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
		public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

		/// <summary>
		/// Left empty, so this popup handles no custom graphics.
		/// </summary>
		private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();
		private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;

		public ContainerNode _tutorialContainer;
		public ContainerNode _txtLine1;
		public ButtonNode _btnGoSpin;
		public MultilineBitmapTextNode _txt_line1;
		public BitmapTextNode _txtBtn;
		#region Constructors

		public BlastGameGoBackPopup(ContainerNode node, IHierarchicContentManager contentManager)
			: base(node, contentManager)
		{
			// The "boardPreviewTooltipText" key changes the text through the txtLine1 container
			// with ChangeText, not through the _txt_line1 node field.
			_customTextsAssetsHandlers = new Dictionary<string, Action<string>>
			{
				{"boardPreviewTooltipText", s => _txtLine1.ChangeText(s)}
			};
			// _btnGoSpin must already be set by the lookups when the constructor body runs.
			HandleCloseButton(_btnGoSpin);

		}
		#endregion

		#region Public

		/// <summary>
		/// Posts "up" to the button's state machine, so code can trigger a release as if the button
		/// were tapped.
		/// </summary>
		public void BtnGoSpin_Up()
		{
			_btnGoSpin.PostStateMachineEvent("up");
		}

		#endregion
		protected override void InitializeComponents()
		{
			// Lookups are nested: both text and button are searched inside tutorialContainer, and
			// the label is searched inside the button.
			_tutorialContainer = _sceneObject.FindById<ContainerNode>("tutorialContainer");
			_txtLine1 = _tutorialContainer.FindById<ContainerNode>("txtLine1");
			_btnGoSpin = _tutorialContainer.FindById<ButtonNode>("btnGoSpin");
			_txt_line1 = _txtLine1.FindById<MultilineBitmapTextNode>("txt_line1");
			_txtBtn = _btnGoSpin.FindById<BitmapTextNode>("txtBtn");

            base.InitializeComponents();
        }
	}
}
