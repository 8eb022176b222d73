/*
 * Clan panel on the progress map. It shows a loading, not-in-clan, not-responding or clan data
 * state, adds and lists user info nodes, and reports item clicks with an int.
 */
using Monosyne;
using Monosyne.Scene.V3;
using System;
using BRITEVEX.ProgressMap.Model;

namespace BRITEVEX.ProgressMap.UI
{
	public interface IClanPresenter
	{
		void SetClanData(MapClanModel model);

		void ShowLoading();

		void ShowNotInTheClan(Action action);

		void ShowNotResponding();

		void Close();

		void AddClanUserInfo(AbstractNode node);

		void ShowClanUserList(int position);

		Size GetAvatarSize();

		event Action<int> ClanItemClick;
	}
}
