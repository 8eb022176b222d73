/*
 * Lets a downloaded image replace the saga widget's default logo. PrepareViewForCustomization must
 * run before CustomGraphicAssetsHandlers is read, because the dictionary is null until then. Its
 * single key routes an image stream to SetImageToContainer.
 */
namespace BRITEVEX.Saga.View.Widget
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using DynamicAssets.API;
	using Monosyne.Components;
	using Presenters.Presenter;
	using SF.Common.View.Customization;

	public class SagaWidgetDynamicIconPresenter : PresenterBase<ISagaWidgetDynamicLogo>, ICustomizableViewItem
	{
		private Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;

		public SagaWidgetDynamicIconPresenter(PresenterParameters parameters) : base(parameters)
		{
		}

		public void PrepareViewForCustomization()
		{
			_customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
			{
				{ "lobbyIconImage", SetImageToContainer }
			};
		}

		private void SetImageToContainer(Stream imageStream)
		{
			// Clears the holder's existing components before adding the image, then hides the
			// built-in logo.
			imageStream.AddCustomImage(View.DynamicHolder, ComponentRemoveMode.DestroyAll);
			View.HideDefaultLogo();
		}

		public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;

		/// <summary>
		/// Builds a new empty dictionary on each read, so no text can be customized.
		/// </summary>
		public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => new Dictionary<string, Action<string>>();
	}
}
