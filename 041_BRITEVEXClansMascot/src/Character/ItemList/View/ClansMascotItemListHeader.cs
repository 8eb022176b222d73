/*
 * Header row for the mascot item scroll list. SetData fills the headline and subtitle texts and
 * shows a web-loaded icon only when the model has an image URL. The WebImageNode is created once
 * in the constructor and kept inside the icon holder, so binding the header to another model
 * reuses it.
 */
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.ClansMascot.Character.ItemList.Model;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;

namespace BRITEVEX.ClansMascot.Character.ItemList.View
{
	[SceneResource( "ClansMascot/Items/sceneItemHeader.object", ScreenConstructor.Windowed, ContentSystem.Scenes.SceneVersion.mobile )]
	public class ClansMascotItemListHeader : ScrollItemNode, IDataView<ClansMascotHeaderModel>
	{
		private readonly WebImageNode _imageNode;

		public BitmapTextNode _headerBottomTxt;
		public BitmapTextNode _headerTxt;
		public ControlNode _iconHolder;

		public ClansMascotItemListHeader( AbstractNode node, IHierarchicContentManager contentManager, IWebImageLoader loader ) : base( node, contentManager )
		{
			// This expects _iconHolder to be assigned by the time the constructor body runs, since
			// the image node is added to it here.
			_imageNode = new WebImageNode( _sceneObject.Game, loader, true );
			_iconHolder.AddChild( _imageNode );
		}

		public void SetData( ClansMascotHeaderModel model, int tag )
		{
			_headerTxt.TextRenderer.Text = model.Headline;
			_headerBottomTxt.TextRenderer.Text = model.Subtitle;
			// A null or empty URL hides the icon and leaves its previous Url as it was. Otherwise
			// the icon is unhidden before the new Url is set, which matters when an earlier
			// SetData call hid it.
			if ( string.IsNullOrEmpty( model.ImageUrl ) )
			{
				_imageNode.Hidden = true;
				return;
			}

			_imageNode.Hidden = false;
			_imageNode.Url = model.ImageUrl;
		}

		protected override void InitializeComponents()
		{
			_headerBottomTxt = _sceneObject.FindById<BitmapTextNode>( "headerBottomTxt" );
			_headerTxt = _sceneObject.FindById<BitmapTextNode>( "headerTxt" );
			_iconHolder = _sceneObject.FindById<ControlNode>( "iconHolder" );
			base.InitializeComponents();
		}
	}
}
