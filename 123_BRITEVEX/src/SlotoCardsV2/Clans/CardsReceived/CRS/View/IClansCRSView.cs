/*
 * Clans view contract with CardsReceivedPopupViewResult as its result, like
 * ICardsReceivedPopupView but adding a thanks click event, a clan logo setter and avatar animation
 * data. StartAnimation takes whether the user is in a clan.
 */
using System;
using System.Collections.Generic;

using Monosyne.Scene.V3;

using BRITEVEX.SlotoCardsV2.CardsReceived.View;
using BRITEVEX.SlotoCardsV2.CardsReceived.View.ViewData;

using SF.Common.Navigation;
using SF.Common.UI;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Model;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.View
{
	public interface IClansCRSView : IContentViewWithResult<CardsReceivedPopupViewResult, AbstractNode>, ICancellable, IDisposable
	{
		event Action OnSayThanksClick;

		void SetData(CardsReceivedViewData viewData);
		Task StartAnimation(bool isUserInClan);
		void SetClanLogo(string clanLogo);
		void SetAvatarsAnimation(List<AvatarInfoViewData> avatarsInfo);
	}
}
