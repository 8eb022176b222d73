/*
 * Binds the mole-stole scene's root control and its text node by id once the scene loads. The
 * class has no behaviour of its own and leaves the text and states to whoever holds it.
 */
namespace BRITEVEX.CasinoGuard.Raid.View
{
	using Monosyne.Content;
	using Monosyne.Scene.V3;
	using Monosyne.Scene.V3.Animation;
	using Monosyne.Scene.V3.Fonts.Bitmap;
	using Monosyne.Scene.V3.Widgets;

	using SF.Common.UI;

	[SceneResource("CasinoGuard/Popups/Raids/sceneMoleStole.object", ScreenConstructor.ReturnsInstance)]
	public class CasinoGuardMoleHolder : UIControlV3
	{
		#region Init
		public ControlNode _moleStole;
		public BitmapTextNode _txtMoleStole;

		public CasinoGuardMoleHolder(ContainerNode node, IHierarchicContentManager contentManager)
			: base(node, contentManager)
		{

		}

		protected override void InitializeComponents()
		{
			_moleStole = _sceneObject.FindById<ControlNode>("moleStole");
			// The text node is searched under moleStole, so the root lookup must come first.
			_txtMoleStole = _moleStole.FindById<BitmapTextNode>("txtMoleStole");

			base.InitializeComponents();
		}
		#endregion
	}
}
