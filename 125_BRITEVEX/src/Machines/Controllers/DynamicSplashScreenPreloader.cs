/*
 * A loading splash screen built from a scene resource. It finds the preloader placeholder in the
 * scene and puts a welcome-bonus loading indicator into it. Callers chain WithBackground and
 * WithText to add a centred background and set the indicator text, while Report and Done do
 * nothing.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Machines.UI;
using BRITEVEX.Machines.UI.Controls;
using BRITEVEX.TextResources;

namespace BRITEVEX.Machines.Controllers
{
	[SceneResource("Login/DynamicSplash/sceneLoading@.object")]
	public class DynamicSplashScreenPreloader : PreloaderBase
	{
		protected ControlNode _preloader_placeholder;
		private readonly WelcomeBonusLoadingIndicator _loadingIndicator;

		/// <summary>
		/// Relies on InitializeComponents having assigned _preloader_placeholder before this body
		/// runs, since that is the only place the field is set.
		/// </summary>
		public DynamicSplashScreenPreloader(ContainerNode rootNode, IHierarchicContentManager contentManager, UIFactory uiFactory)
			: base(rootNode, contentManager)
		{
			_loadingIndicator = uiFactory.
				CreateAndInitialize<WelcomeBonusLoadingIndicator>();

			_preloader_placeholder.AddChild(_loadingIndicator);
		}

		protected override void InitializeComponents()
		{
			_preloader_placeholder =
				_sceneObject.FindById<ControlNode>("preloader_placeholder");

			base.InitializeComponents();
		}

		public override void Done()
		{
		}

		public override Size GetSize()
		{
			return BoundingRect.Size();
		}

		public override void Report(float value)
		{

		}

		/// <summary>
		/// Centres the background by setting its origin to its own midpoint and its position to the
		/// scene's midpoint. For example, a 400×300 background on a 1280×720 scene gets origin
		/// (200,150) and position (640,360), and integer division drops the half pixel of odd
		/// sizes.
		/// </summary>
		public DynamicSplashScreenPreloader WithBackground(AbstractNode background)
		{
			int offsetX = background.BoundingRect.Width / 2;
			int offsetY = background.BoundingRect.Height / 2;

			int screenOffsetX = _sceneObject.BoundingRect.Width / 2;
			int screenOffsetY = _sceneObject.BoundingRect.Height / 2;

			background.TransformModel.Origin = new Vector2D(
				offsetX, offsetY);

			background.TransformModel.Position = new Vector2D(
				screenOffsetX, screenOffsetY);


			_sceneObject?.AddChild(background);

			return this;
		}

		public DynamicSplashScreenPreloader WithText(string text)
		{
			_loadingIndicator.SetText(text);
			return this;
		}

	}
}
