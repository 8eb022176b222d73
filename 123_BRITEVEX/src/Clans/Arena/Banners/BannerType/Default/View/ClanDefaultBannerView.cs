/*
 * Scene-backed view for the default banner. InitializeComponents finds the Banner node and its
 * imageContainerHolder child, and the constructor adds a WebImageNode under that holder.
 * SetBackgroundImageUrl starts an asynchronous image load into that node and ignores null or empty
 * URLs.
 */
using System;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Default.View
{
	[SceneResource("Clans/ImageContainer/sceneImageContainer.object")]
	public class ClanDefaultBannerView : UIControlV3, IClanDefaultBannerView
	{
		#region gui_cs_4

		public ControlNode _banner;

		public ControlNode _imageContainerHolder;

		#endregion

		private readonly WebImageNode _bannerBackgroundImage;

		public AbstractNode Content => this;
		public event Action Disposing = delegate { };

		public ClanDefaultBannerView(ContainerNode rootNode, IHierarchicContentManager contentManager, IWebImageLoader loader)
			: base(rootNode, contentManager)
		{
			// Uses _imageContainerHolder, so InitializeComponents must have assigned it before the
			// constructor body runs.
			_bannerBackgroundImage = new WebImageNode(_imageContainerHolder.Game, loader, true);
			_imageContainerHolder.AddChild(_bannerBackgroundImage);
		}

		public void SetBackgroundImageUrl(string url)
		{
			if (!string.IsNullOrEmpty(url))
			{
				_bannerBackgroundImage.LoadImageAsync(url);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Raised only on explicit disposal and before the base disposal, so handlers run
				// while the nodes still exist.
				Disposing();
			}

			base.Dispose(disposing);
		}

		protected override void InitializeComponents()
		{
			#region gui_cs_3

			_banner = _sceneObject.FindById<ControlNode>("Banner");
			_imageContainerHolder = _banner.FindById<ControlNode>("imageContainerHolder");

			#endregion
			base.InitializeComponents();
		}
	}
}
