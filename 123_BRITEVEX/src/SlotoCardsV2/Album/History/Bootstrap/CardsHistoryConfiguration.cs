/*
 * Registers the four cards history view types by their concrete type only. Each can be resolved as
 * itself, but not through any interface.
 */
using Autofac;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.History.Loading.Interactor;
using BRITEVEX.SlotoCardsV2.Album.History.Loading.View.Banner;
using BRITEVEX.SlotoCardsV2.Album.History.Loading.View.Header;
using BRITEVEX.SlotoCardsV2.Album.History.Loading.View.NoHistory;
using BRITEVEX.SlotoCardsV2.Album.History.Loading.View.NoInternet;
using BRITEVEX.SlotoCardsV2.Album.History.Popup.Interactor;
using BRITEVEX.SlotoCardsV2.Album.History.Popup.View;
using BRITEVEX.SlotoCardsV2.Album.History.Popup.View.Slider;
using BRITEVEX.SlotoCardsV2.Album.History.Scene;
using BRITEVEX.ViewBinding;

namespace BRITEVEX.SlotoCardsV2.Album.History.Bootstrap
{
	internal static class CardsHistoryConfiguration
	{
		/// <summary>
		/// No lifetime is given, so Autofac's default applies and each resolve returns a new
		/// instance.
		/// </summary>
		public static void RegisterViews(ContainerBuilder builder)
		{
			builder.RegisterType<CardsHistoryPopupView>();
			builder.RegisterType<CardsHistoryItemView>();
			builder.RegisterType<CardsHistorySliderView>();
			builder.RegisterType<CardsHistorySliderContainer>();
		}
	}
}
