/*
 * Checks the progressive jackpot service against an in-process game server. Each test stores a
 * JSON answer at the progress path, resolves the service from a freshly started app and asserts on
 * the model it returns. The server's URL reaches the app through an environment variable set
 * before the app starts. Dispose shuts down the app and the server and clears that variable, so
 * the next test in the "App" collection does not inherit this server's URL.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.ProgressiveJackpot.API.Model;
using BRITEVEX.ProgressiveJackpot.API.Service;
using DynamicConfig;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 093 in the started program: a progressive jackpot's progress read from the progressive jackpot service (its
    /// address in the dynamic config, as the server's stage data gives it), validated and ordered; what fails the
    /// validation, or does not come, is the empty progress.
    /// </summary>
    [Collection("App")]
    public sealed class ProgressiveJackpotTests : IDisposable
    {
        /// <summary>
        /// The server stores the progress answer and records requests under this key, so tests can
        /// check what was asked for.
        /// </summary>
        private const string ProgressPath = "progressive_jackpot/progress";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public ProgressiveJackpotTests()
        {
            // This must come before TestApp.Start, so the app is started with this server's URL.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>
        /// The service is resolved afresh on each call. The default id "jp-9" is the one the
        /// ordering test expects in the request body.
        /// </summary>
        private Task<ProgressiveJackpotProgressModel> GetProgress(string jackpotId = "jp-9") =>
            _app.Resolve<IProgressiveJackpotService>().GetProgress(jackpotId);

        /// <summary>
        /// The defaults make a valid entry: amount 100 with 1 of 4 items. So each rejection case
        /// changes one field, e.g. Jackpot(0, current: 5) gives index 0, amount 100, 5 of 4 items.
        /// </summary>
        private static string Jackpot(int index, double amount = 100, int current = 1, int max = 4) =>
            $"{{\"index\":{index},\"amount\":{amount},\"currentItemsCount\":{current},\"maxItemsCount\":{max}}}";

        /// <summary>
        /// With no arguments this stores an empty "jackpots" array, which is the "no jackpots"
        /// case.
        /// </summary>
        private void ServerAnswers(params string[] jackpots) =>
            _server.Store(ProgressPath, "{\"jackpots\":[" + string.Join(",", jackpots) + "]}");

        [Fact]
        public async Task The_progress_is_read_and_ordered_by_index()
        {
            // Indexes are given as 2, 0, 1 so that the sorted result shows the service ordered
            // them.
            ServerAnswers(Jackpot(2, 5000, 3, 4), Jackpot(0, 100, 0, 1), Jackpot(1, 750.5, 2, 2));

            var progress = await GetProgress("jp-9");

            Assert.Equal("jp-9", progress.JackpotId);
            Assert.Equal(new[] { (0, 100.0, 0, 1), (1, 750.5, 2, 2), (2, 5000.0, 3, 4) },
                progress.Jackpots.Select(j => (j.Index, j.CoinsAmount, j.CurrentItemsCount, j.MaxItemsCount)));
            // Exactly one request is made, a POST whose form body carries the id.
            var request = Assert.Single(_server.RequestsTo(ProgressPath));
            Assert.Equal("POST", request.Method);
            Assert.Equal("jackpotId=jp-9", request.Body);
        }

        [Fact]
        public async Task Four_jackpots_with_items_up_to_four_are_valid()
        {
            // These are the accepted bounds: four jackpots, amount 0, 0 of 1 items and 4 of 4
            // items.
            ServerAnswers(Jackpot(0, 0, 0, 1), Jackpot(1, 1, 4, 4), Jackpot(2), Jackpot(3));

            Assert.Equal(4, (await GetProgress()).Jackpots.Length);
        }

        [Theory]
        [InlineData("five jackpots")]
        [InlineData("no jackpots")]
        [InlineData("negative index")]
        [InlineData("negative amount")]
        [InlineData("negative current items")]
        [InlineData("five current items")]
        [InlineData("no max items")]
        [InlineData("five max items")]
        public async Task Data_the_validator_rejects_is_the_empty_progress(string fault)
        {
            // Each case breaks one rule and leaves the rest valid. For example, "negative index"
            // keeps a valid index-0 entry beside the -1 one.
            switch (fault)
            {
                case "five jackpots": ServerAnswers(Jackpot(0), Jackpot(1), Jackpot(2), Jackpot(3), Jackpot(4)); break;
                case "no jackpots": ServerAnswers(); break;
                case "negative index": ServerAnswers(Jackpot(0), Jackpot(-1)); break;
                case "negative amount": ServerAnswers(Jackpot(0, -1)); break;
                case "negative current items": ServerAnswers(Jackpot(0, current: -1)); break;
                case "five current items": ServerAnswers(Jackpot(0, current: 5)); break;
                case "no max items": ServerAnswers(Jackpot(0, max: 0)); break;
                case "five max items": ServerAnswers(Jackpot(0, max: 5)); break;
            }

            // Assert.Same requires the shared Empty instance itself, not just an equal model.
            Assert.Same(ProgressiveJackpotProgressModel.Empty, await GetProgress());
        }

        [Fact]
        public async Task No_answer_is_the_empty_progress()
        {
            // Nothing stored: the server answers 404, which is not retried.
            Assert.Same(ProgressiveJackpotProgressModel.Empty, await GetProgress());
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            // Clearing the variable keeps the next test's app from picking up this server's URL.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
