/*
 * Shows an error popup for the clans mascot, preferring a dedicated mascot popup and falling back
 * to a generic error popup. Execute stores the stop token in a field that both creation helpers
 * read, so it must be set before either helper runs. The mascot popup needs its remote assets
 * loaded first; if loading or creation fails, a generic popup is created instead. Whichever popup
 * exists is shown in the given view context and awaited, and afterwards DisposeIfNotNull is called
 * on both popup fields.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.ClansMascot.Common.Interactor;
using BRITEVEX.ClansMascot.Common.View;
using BRITEVEX.CommonViews.Popups;
using XLog;
using static Monosyne.Ext.TypeExtensions;

namespace BRITEVEX.ClansMascot.Common.Command
{
	public class ShowClansMascotErrorPopupCommand: IShowClansMascotErrorPopupCommand
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ShowClansMascotErrorPopupCommand));

		private readonly IMascotErrorPopupAssetsInteractor _assetsInteractor;
		private readonly IUIFactory                        _uiFactory;
		private          CancellationToken                 _stopToken;
		private          PopupV3 <Unit>              _errorPopup;
		private          GenericErrorPopup           _generalErrorPopup;
		
		public ShowClansMascotErrorPopupCommand (IMascotErrorPopupAssetsInteractor assetsInteractor,
		                                         IUIFactory uiFactory)
		{
			_assetsInteractor = assetsInteractor;
			_uiFactory        = uiFactory;
		}

		public async Task Execute(IViewContext viewContext,
		                          CancellationToken stopToken)
		{
			// Must be assigned first, because CreateMascotErrorPopup and CreateGeneralErrorPopup
			// read _stopToken rather than taking it as a parameter.
			_stopToken = stopToken;
			
			_errorPopup = await CreateMascotErrorPopup();
			if (_stopToken.IsCancellationRequested)
				return;

			// Null here means the mascot assets failed to load or the mascot popup could not be
			// created, so the generic popup is tried as the fallback.
			if (_errorPopup == null)
			{
				_generalErrorPopup = await CreateGeneralErrorPopup();
				if (_stopToken.IsCancellationRequested)
				{
					_generalErrorPopup.DisposeIfNotNull();
					return;
				}
			}
			
			// Reached when both creations returned null, or when a popup exists but there is no
			// view context; anything already created is disposed instead of being left alive.
			if ((_errorPopup == null && _generalErrorPopup == null) || viewContext == null)
			{
				_errorPopup.DisposeIfNotNull();
				_generalErrorPopup.DisposeIfNotNull();
				return;
			}

			// The cast to Task gives both branches of the conditional one common type.
			await (_errorPopup != null ? (Task)viewContext.Show (_errorPopup, stopToken) : viewContext.Show (_generalErrorPopup, stopToken));
			// Disposal waits until Show has completed, so the popup stays alive while it is
			// displayed.
			_errorPopup.DisposeIfNotNull ();
			_generalErrorPopup.DisposeIfNotNull ();
		}

		private async Task <ClansMascotErrorPopup> CreateMascotErrorPopup ()
		{
			var assetsAreLoaded = await _assetsInteractor.LoadAssets (_stopToken);
			if (_stopToken.IsCancellationRequested)
				return null;

			if (!assetsAreLoaded)
			{
				Log.Error ($"Can't show Mascot Error popup. Resources didn't load");
				return null;
			}

			var errorPopup = await _uiFactory.CreateAndInitializeAsync <ClansMascotErrorPopup> (_stopToken);
			// A popup created just before cancellation is disposed here, because the caller never
			// receives it.
			if (_stopToken.IsCancellationRequested)
			{
				errorPopup.DisposeIfNotNull ();
				return null;
			}

			if (errorPopup == null)
			{
				Log.Error ($"Can't show Mascot Error popup. Popup is null");
				return null;
			}

			return errorPopup;
		}
		
		private async Task <GenericErrorPopup> CreateGeneralErrorPopup ()
		{
			var errorPopup = await _uiFactory.CreateAndInitializeAsync <GenericErrorPopup> (_stopToken);
			if (_stopToken.IsCancellationRequested)
			{
				errorPopup.DisposeIfNotNull ();
				return null;
			}
			
			if (errorPopup == null)
			{
				Log.Error ($"Can't show Mascot Error popup. GenericErrorPopup is null");
				return null;
			}

			return errorPopup;
		}
	}
}
