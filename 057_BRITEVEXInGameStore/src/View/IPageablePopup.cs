/*
 * Popup with named pages identified by server id strings, plus a list of purchase buttons returned
 * by GetBoxes.
 */
namespace BRITEVEX.InGameStore.View {
	using System.Collections.Generic;

	public interface IPageablePopup
	{
		string GetPageName(string collectionSetName);
		void SetPageServerIds(string[] serverIds);
		void SetAvailablePageServerIds(string[] serverIds);
		List<IPurchaseButton> GetBoxes();
	}
}
