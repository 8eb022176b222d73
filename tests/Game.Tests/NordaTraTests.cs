/*
 * Drives the NordaTra widget view inside a started app with a signed-in session. The constructor
 * points the content root and server address at per-test values through environment variables,
 * starts the app and logs in. Dispose undoes these steps in reverse order. The single test builds
 * the model first, creates the view through the session's UI factory, then checks the shown text,
 * the moving balance and both button events. View state is read and touched only inside Host.Run.
 */
using System;
using System.IO;
using Autofac;
using BRITEVEX.NordaTra.Data;
using BRITEVEX.NordaTra.View;
using BRITEVEX.Widgets.API;
using Monosyne.Events;
using Server;
using SF.Common.UI;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/NordaTra's widget view in the signed-in program, shown from its model as the feature's controller (not in the
    /// tree) would: the balance and average bet it shows, the balance counted up when it moves, the buy tooltip when
    /// the price comes within reach, and a widget click reported to the widgets panel.
    /// </summary>
    [Collection("App")]
    public sealed class NordaTraTests : IDisposable
    {
        /// <summary>
        /// Made unique per instance by a Guid in "N" format, so successive runs never share a
        /// content folder. Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "nordatra-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public NordaTraTests()
        {
            // Both variables are set before TestApp.Start, so the starting app sees this test's
            // content root and server address.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // A constructor cannot await, so the login task is blocked on here.
            // GetAwaiter().GetResult() rethrows the task's own exception instead of wrapping it in
            // an AggregateException.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public void ShowsTheModelsBalanceAndOffersTheStoreWhenThePriceIsInReach()
        {
            var model = new NordaTraWidgetModel((WidgetType)5);
            // The balance is set before the view exists, so SetData has a value to show at once:
            // 12.5 shows as "12.50".
            model.SetBalance(12.5);
            var storeRequested = false;
            var clicked = false;
            model.OpenStoreRequested += () => storeRequested = true;
            var view = _app.Host.Run(() =>
            {
                var made = _session.Resolve<IUIFactory>().CreateAndInitialize<NordaTraWidgetView>();
                made.SetSecondCurrencyFormat(null);
                made.SetData(model, 0);
                made.WidgetClicked += () => clicked = true;
                return made;
            });
            _app.Host.Run(() =>
            {
                Assert.Equal("12.50", view._txt_balance.Text);
                // No average bet was given to the model, and the view shows "-" for it.
                Assert.Equal("-", view._txt_average_bet.Text);
            });

            _app.Host.Run(() => model.UpdateBalance(40));
            // UpdateBalance counts the shown value up over time rather than jumping, so the text
            // is polled until it reaches "40.00" instead of being asserted at once.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => view._txt_balance.Text) == "40.00");

            // The price must be marked as within reach before TryShowBuyTooltip runs. The buy
            // button's release (UpEvent) is then expected to raise OpenStoreRequested.
            model.IsAvailablePrice = true;
            _app.Host.Run(() =>
            {
                view.TryShowBuyTooltip();
                view._btn_buy.Touch(new UpEvent());
            });
            FeatureLogin.WaitUntil(() => storeRequested);

            _app.Host.Run(() => view._btn_widget.Touch(new TouchEvent()));
            FeatureLogin.WaitUntil(() => clicked);
        }

        public void Dispose()
        {
            // The session scope is disposed first and on the host thread, then the app, then the
            // server, which reverses the constructor's order.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            // The variables are cleared so a later test class in the same process does not inherit
            // this server address or folder.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // An IOException while deleting the folder is ignored, so leftover files cannot fail
            // teardown.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
