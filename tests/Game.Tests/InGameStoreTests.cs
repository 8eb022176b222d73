using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Events.Data;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 057's in-game stores in the started program: once the player has signed in, a store opened over the bus loads
    /// its page of offers from the payment page service of the server stand-in and answers whether anything in it
    /// is affordable with the player's balance of its currency.
    /// </summary>
    [Collection("App")]
    public sealed class InGameStoreTests : IDisposable
    {
        private const string PetPage = "payment_pages/Pets_Shop_Happy_Paws";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public InGameStoreTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }

        /// <summary>A page of three boxes (the pet store's three), each an option at its place, priced in green gems.</summary>
        private static string Page(params double[] costs) =>
            "{\"cardHolders\":[" + string.Join(",", costs.Select((cost, i) =>
                "{\"positionId\":" + i + ",\"cards\":[{\"options\":[{\"pageAttributeId\":" + (100 + i) + ",\"paymentPageId\":7,\"cost\":" + cost +
                ",\"currencyId\":" + (int)CurrencyId.GreenGems + "}]}]}")) + "]}";

        private async Task<ILifetimeScope> LogInWithGreenGems(double balance)
        {
            var session = await FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.SlotoBucks });
            var balances = session.Resolve<ISecondCurrencyBalanceService>();
            // The store's own currency reaches the balance as the server pushes it.
            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"ips.balance.update\",\"payload\":{\"delta\":0,\"newBalance\":" + balance +
                ",\"timestamp\":1000,\"currencyId\":" + (int)CurrencyId.GreenGems + ",\"eventType\":\"PURCHASE\"}}");
            FeatureLogin.WaitUntil(() => balances.GetCurrencyBalance(CurrencyId.GreenGems) == balance);
            return session;
        }

        private void OpenStore(string storeId) =>
            _app.Host.Run(() => _app.Resolve<IEventBusService>().SerializeAndPublish("BRITEVEX.InGameStoreTopic", "BRITEVEX.InitInGameStore",
                new InitRequest { StoreId = storeId, AssetsTag = storeId }));

        /// <summary>Asks "is anything affordable?" until the opened store answers.</summary>
        private AvailablePriceReply AskAffordable()
        {
            AvailablePriceReply reply = null;
            FeatureLogin.WaitUntil(() =>
            {
                try
                {
                    reply = _app.Resolve<IEventBusService>()
                        .PublishRequest<AvailablePriceReply>("BRITEVEX.InGameStoreTopic", "BRITEVEX.CheckAvailablePrice").Task.GetAwaiter().GetResult();
                }
                catch (EventBus.Request.Exceptions.EventBusNoSubscribersException)
                {
                    reply = null;
                }
                return reply != null;
            });
            return reply;
        }

        [Fact]
        public async Task An_opened_store_answers_whether_its_cheapest_offer_is_affordable()
        {
            _server.Store(PetPage, Page(30, 80, 0));

            using (await LogInWithGreenGems(50))
            {
                OpenStore("PetStore");

                var reply = AskAffordable();

                Assert.True(reply.ContainsAvailablePrice);
                Assert.True(reply.ContainsAvailableOfferByCurrency);
                Assert.Contains(_server.RequestsTo(PetPage), r => r.Method == "GET");
            }
        }

        private sealed class InitRequest : IFastSerializable
        {
            public string StoreId;
            public string AssetsTag;

            public IDictionary<string, object> Serialize() => new Dictionary<string, object> { { "StoreId", StoreId }, { "AssetsTag", AssetsTag } };
        }

        private sealed class AvailablePriceReply : IFastDeserializable
        {
            public bool ContainsAvailablePrice;
            public bool ContainsAvailableOfferByCurrency;

            public void Deserialize(IDictionary<string, object> data)
            {
                ContainsAvailablePrice = (bool)data["ContainsAvailablePrice"];
                ContainsAvailableOfferByCurrency = (bool)data["ContainsAvailableOfferByCurrency"];
            }
        }
    }
}
