/*
 * Purchase button contract that exposes its box type, parameters and purchase type, raises events
 * on purchase start or insufficient coins, and refreshes its state from the store's button
 * parameters.
 */
namespace BRITEVEX.InGameStore.View
{
	using System;
	using System.Collections.Generic;
	using Model;

	public interface IPurchaseButton
	{
		string BoxType { get; }
		ButtonParams GetButtonParams();
		int GetPurchaseType();
		event Action OnNotEnoughCoins;
		event Action<int> OnPurchaseStart;
		void UpdateState(List<ButtonParams> storeModelButtonsParams, bool nextPurchase);
	}

}
