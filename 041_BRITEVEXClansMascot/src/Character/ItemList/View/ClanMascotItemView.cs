/*
 * A UI control for one mascot item scene whose texts container holds one text node per item. After
 * InitItemId supplies the id, Name finds the matching node by formatting the id into NamePattern.
 * InitializeComponents caches the texts container and one fixed name node, and Dispose detaches
 * the control from its parent.
 */
namespace BRITEVEX.ClansMascot.Character.ItemList.View
{
	[SF.Common.UI.SceneResourcePathPattern( "ClansMascot/Things/scene{0}.object" )]
	[SF.Common.UI.SceneResource( "ClansMascot/Things/scene1_gloves_basic.object", SF.Common.UI.ScreenConstructor.Extended, ContentSystem.Scenes.SceneVersion.mobile )]
	public class ClanMascotItemView : SF.Common.UI.UIControlV3, IClanMascotItemView
	{
		private const string NamePattern = "name_{0}_txt";

		public Monosyne.Scene.V3.ControlNode _texts;
		public Monosyne.Scene.V3.BitmapTextNode _name_1_gloves_basic_txt;

		public Monosyne.Scene.V3.AbstractNode GetView => this;

		private string _itemId = string.Empty;
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger( "ClanMascotItemView" );

		public ClanMascotItemView( Monosyne.Scene.V3.ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager ) : base( rootNode, contentManager )
		{
		}

		public void InitItemId( string itemId )
		{
			_itemId = itemId;
		}

		public string Name
		{
			get
			{
				// For itemId "1_gloves_basic" this gives "name_1_gloves_basic_txt", the same node
				// that InitializeComponents caches in _name_1_gloves_basic_txt.
				var nameId = string.Format( NamePattern, _itemId );
				var node = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>( nameId );
				// A missing node is logged and yields an empty string rather than null, so callers
				// always get a string.
				if ( node != null )
					return node.TextRenderer.Text;

				Log.Error( $"can not get name text for itemId = '{_itemId}'" );
				return string.Empty;
			}
		}

		public string Name1GlovesBasicTxtText => Monosyne.Ext.Utils.TextHelpers.GetVisualText( _name_1_gloves_basic_txt );

		protected override void Dispose( bool disposing )
		{
			// The control is detached from its parent only on explicit disposal, and this happens
			// before base cleanup runs.
			if ( disposing )
				BRITEVEX.Viper.Extensions.ViewUtilities.DetachFromParent( this );

			base.Dispose( disposing );
		}

		protected override void InitializeComponents()
		{
			// _texts must be found first because the name node is searched for inside it. The
			// fields are set before base.InitializeComponents runs.
			_texts = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>( "texts" );
			_name_1_gloves_basic_txt = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>( "name_1_gloves_basic_txt" );
			base.InitializeComponents();
		}
	}
}
