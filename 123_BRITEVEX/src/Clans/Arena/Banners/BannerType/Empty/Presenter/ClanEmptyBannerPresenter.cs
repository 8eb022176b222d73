/*
 * Placeholder banner presenter with no view. It holds only the Game and takes its values from
 * ClanEmptyBannerSettings.
 */
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Clans.API.ClanBanner.Presenter;
using BRITEVEX.Clans.Arena.Banners.BannerType.Empty.Model;

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Empty.Presenter
{
	public class ClanEmptyBannerPresenter: IClanBannerPresenter
	{
		private readonly Game _game;

		public ClanEmptyBannerPresenter(Game game)
		{
			_game = game;
		}
		
		/// <summary>
		/// Each read builds a new empty ContainerNode, and DataModel also returns a new model on
		/// every read.
		/// </summary>
		public AbstractNode Content => new ContainerNode(_game);

		public IBannerModel DataModel => new ClanEmptyBannerModel();

		public string FeatureId => ClanEmptyBannerSettings.FeatureId;

		public int Priority => ClanEmptyBannerSettings.BannerPriority;

		public float DisplayingTimeMs => ClanEmptyBannerSettings.BannerDisplayTimeMs;
	}
}
