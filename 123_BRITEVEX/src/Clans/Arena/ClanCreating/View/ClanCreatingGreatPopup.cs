/*
 * Shows the popup that announces a created clan. It displays the clan name and a logo loaded from
 * a URL, plays the scene's "show" state, and closes with Unit.Nothing when the great button is
 * pressed. InitializeComponents binds the public fields to scene nodes by id. The constructor body
 * then adds the logo under _placeItemsContainer and hooks _greatBtn, so both fields must already
 * be bound when it runs. Callers fill in the content through WithData, which returns the popup so
 * calls can be chained.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Content;
using SF.Common.Localization;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using Monosyne.Scene.Common;
using SF.Common.Prizes.Data;
using SF.Common.Prizes.Prizes;
using BRITEVEX.Clans.API.Services;

namespace BRITEVEX.Clans.Arena.ClanCreating.View
{
	[SceneResource("Clans/Popups/Great/sceneClansGreatPopup@.object", ScreenConstructor.Common, SceneVersion.V3)]
	public class ClanCreatingGreatPopup : PopupV3<Unit>
	{
		private readonly WebImageNode _clanLogo;

		public ControlNode _clansCreationPopups;
		public ContainerNode _imageContainer;
		public BitmapTextNode _nameTxt;
		public BitmapTextNode _greatTxtBtn;
		public ButtonNode _greatBtn;
		public ContainerNode _placeItemsContainer;
		public BitmapTextNode _greatBtngreatTxtBtn;

		public ClanCreatingGreatPopup(ContainerNode node, IHierarchicContentManager contentManager,
			WebImageLoader webImageLoader)
			: base(node, contentManager)
		{
			// The logo node is created with the same game as the placeholder container and added
			// as its child, so it is drawn inside the scene's image area.
			_clanLogo = new WebImageNode(_placeItemsContainer.Game, webImageLoader, true);
			_placeItemsContainer.AddChild(_clanLogo);

			_greatBtn.Clicked += () => DoClose(Unit.Nothing);
		}

		/// <summary>
		/// Sets the name and logo URL and starts the show animation in one call. The returned
		/// instance lets a caller create, fill and display the popup in one expression.
		/// </summary>
		public ClanCreatingGreatPopup WithData(string name, string logoUrl)
		{
			_nameTxt.TextLineRenderer.Text = name;

			_clanLogo.Url = logoUrl;

			ClansCreationPopups_Show();

			return this;
		}

		public void ClansCreationPopups_Default()
		{
			_clansCreationPopups.PostStateMachineEvent("default");
		}

		public void ClansCreationPopups_Show()
		{
			_clansCreationPopups.PostStateMachineEvent("show");
		}

		public void GreatBtn_Up()
		{
			_greatBtn.PostStateMachineEvent("up");
		}

		protected override void InitializeComponents()
		{
			// The lookups are nested: the image container and button are found under the popup
			// control, and the placeholder and button label are found under those. The id
			// "greatTxtBtn" is searched twice, once from the popup control and once from the
			// button. All fields are bound before base.InitializeComponents runs.
			_clansCreationPopups = _sceneObject.FindById<ControlNode>("clansCreationPopups");
			_imageContainer = _clansCreationPopups.FindById<ContainerNode>("imageContainer");
			_nameTxt = _clansCreationPopups.FindById<BitmapTextNode>("nameTxt");
			_greatTxtBtn = _clansCreationPopups.FindById<BitmapTextNode>("greatTxtBtn");
			_greatBtn = _clansCreationPopups.FindById<ButtonNode>("greatBtn");
			_placeItemsContainer = _imageContainer.FindById<ContainerNode>("PlaceItemsContainer");
			_greatBtngreatTxtBtn = _greatBtn.FindById<BitmapTextNode>("greatTxtBtn");

			base.InitializeComponents();
		}
	}
}
