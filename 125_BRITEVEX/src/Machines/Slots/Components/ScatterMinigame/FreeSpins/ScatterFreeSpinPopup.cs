/*
 * Popup for the scatter free-spins choice. WithScene ties an AbstractScatterPopupScene to this
 * popup and its events, and WithParameters supplies the requestor; both must be called before the
 * player picks. A pick sends one request with the chosen index. On a response, the scene shows the
 * result and its ScatterEnded event closes the popup; with no response, the popup closes at once.
 * The close result carries the selection and the response.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.UI;

namespace BRITEVEX.Machines.Slots.Components.ScatterMinigame.FreeSpins
{
	[MachinesSceneResource("slot/popups/scatter/scene.object", SceneVersion.Version4)]
	public class ScatterFreeSpinPopup : PopupV3<ScatterFreeSpinPopupResult>
	{
		private AbstractScatterPopupScene _popupScene;
		private IScatterMinigameRequestor _requestor;
		private SpinMiniGameWinResponse _result;
		private int _selection;

		public ScatterFreeSpinPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager)
			: base(rootSceneObject, contentManager)
		{
		}

		public ScatterFreeSpinPopup WithScene(AbstractScatterPopupScene scene)
		{
			_popupScene = scene;
			_popupScene.SetPopup(this);
			_popupScene.ItemSelected += OnItemSelected;
			_popupScene.ScatterEnded += ClosePopup;

			return this;
		}

		public ScatterFreeSpinPopup WithParameters(IScatterMinigameRequestor requestor)
		{
			_requestor = requestor;

			return this;
		}

		/// <summary>
		/// Unsubscribes first, so only the first pick sends a request. On a null response,
		/// _selection keeps its previous value, 0 if never set.
		/// </summary>
		private async void OnItemSelected(int index)
		{
			_popupScene.ItemSelected -= OnItemSelected;
			var response = await _requestor.DoRequest(index, ScatterWinSource.FreeSpins());
			if (response != null)
			{
				_selection = index;
				_result = response;
				await _popupScene.ShowResultAsync(index, response.ScatterFeatures);
			}
			else
			{
				_result = null;
				ClosePopup();
			}
		}

		/// <summary>
		/// Unsubscribes from ScatterEnded so that a later end signal does not close the popup a
		/// second time.
		/// </summary>
		private void ClosePopup()
		{
			_popupScene.ScatterEnded -= ClosePopup;
			DoClose(new ScatterFreeSpinPopupResult(_selection, _result));
		}

		/// <summary>
		/// The content hierarchy is unloaded only when disposing is true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
				ContentManager.UnloadHierarchy();
		}
	}

	public class ScatterFreeSpinPopupResult
	{
		public int Selection { get; private set; }

		public SpinMiniGameWinResponse Response { get; private set; }

		public ScatterFreeSpinPopupResult(int selection, SpinMiniGameWinResponse response)
		{
			Selection = selection;
			Response = response;
		}
	}
}
