using System;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View;
using BRITEVEX.SlotoCardsV2.API.WildCard;
using DynamicConfig;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 123's card album (SlotoCardsV2) jobs in the started program, on the collectibles server stand-in: a card picked
    /// in the wild card picker.
    /// </summary>
    [Collection("App")]
    public sealed class CardsJobsTests : IDisposable
    {
        private const string Topic = "BRITEVEX.SlotoCardsV2";

        private const string Assets = "[{\"id\":\"crs\",\"data\":[{\"name\":\"receivePopupTriggersAssets\",\"type\":3," +
            "\"data\":\"{\\\"aceTriggerTexts\\\":[],\\\"regularTriggerTexts\\\":[]}\"}]}]";

        private readonly string _root = Path.Combine(Path.GetTempPath(), "cards-jobs-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public CardsJobsTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.SlotoCardsV2", "BRITEVEX.CommonViews", "SF.Common", "Core.Utils", "BRITEVEX.DynamicFont");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:collectibles_server_path", _server.BaseUrl + "collectibles/");
            _app.Resolve<DynamicConfigStore>().Set("collectibles:triggers_assets_id", "crs");
            _server.Store("assets", Assets);
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.SlotoCardsV2).GetAwaiter().GetResult();
        }

        [Fact]
        public void A_card_picked_in_the_wild_card_picker_is_confirmed_and_played_on_its_wedge()
        {
            StoreAlbum();
            _server.Store("client/game/wild-card", "{\"games\":[{\"gameId\":\"g-1\"}]}");
            _server.Store("client/game/wild-card/g-1", "{\"gameId\":\"g-1\",\"wedges\":[{\"wedgeId\":3,\"rewards\":[{\"type\":\"goods\"," +
                "\"info\":{\"skuId\":" + (long)SF.Common.Model.SkuId.Card + ",\"skuValue\":701}}]}],\"info\":{\"affectedAlbums\":[7]}}");
            _server.Store("client/game/wild-card/g-1/3", "{\"wedgeId\":3}");
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            var shown = _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute(Topic, "ShowWildCard",
                new ShowWildCardContext(viewContext, WildCardPlayMode.Default, Array.Empty<string>())));
            WildCardItemView card = null;
            FeatureLogin.WaitUntil(() => (card = _app.Host.Run(() => FeatureLogin.Find<WildCardItemView>(viewContext.View))) != null, 30000);

            _app.Host.Run(() => card._cardIconBtn.Tap());
            _app.Host.Run(() => FeatureLogin.Find<WildCardPopupView>(viewContext.View)._addToMyAlbumBtn.Tap());
            WildCardConfirmationPopup confirmation = null;
            FeatureLogin.WaitUntil(() => (confirmation = _app.Host.Run(() => FeatureLogin.Find<WildCardConfirmationPopup>(viewContext.View))) != null, 30000);
            _app.Host.Run(() => confirmation._okBtn.Tap());

            FeatureLogin.WaitUntil(() => shown.IsCompleted, 30000);
            Assert.Single(_server.RequestsTo("client/game/wild-card/g-1/3"));
        }

        private void StoreAlbum()
        {
            _server.Store("collectibles/collection", "{\"id\":1,\"albums\":[{\"id\":7,\"state\":\"OPENED\",\"millisecondsToClose\":86400000}]}");
            _server.Store("collectibles/album/7/config", "{\"id\":7,\"name\":\"Seven\",\"sets\":[" +
                "{\"id\":70,\"name\":\"First\",\"cards\":[{\"id\":700,\"setId\":70,\"name\":\"a\",\"rareness\":1,\"type\":\"SIMPLE\",\"isTradable\":true},{\"id\":701,\"setId\":70,\"name\":\"b\",\"rareness\":2,\"type\":\"GOLD\",\"isTradable\":true}]}]}");
            _server.Store("collectibles/album/7/state", "{\"Id\":7,\"Sets\":[{\"Id\":70,\"Cards\":[{\"Id\":700,\"Count\":2}]}]}");
            _server.Store("collectibles/album/7/benefits", "{\"id\":7,\"reward\":5000000,\"bundleRewards\":[],\"sets\":[{\"id\":70,\"reward\":100000,\"bundleRewards\":[]}]}");
            _server.Store("assets", Assets);
            _server.Store("mapping", "{\"Albums\":[]}");
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try
            {
                Directory.Delete(_root, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
