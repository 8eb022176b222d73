/*
 * Checks the consent controller end to end. Each test starts the app with the consent flag set in
 * dynamic config, signs in against a local game server, then builds the controller through the
 * session's controller factory and hands it to the modules orchestrator on the host. With the flag
 * on, the controller posts to the consent path, the GDPR widget opens, and the controller's Result
 * stays pending until the widget is closed. With the flag off, no request is made and no widget is
 * shown. Dispose releases the session, the app and the server in that order and clears the
 * setting.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.GeneralDataProtectionRegulation.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Shared.TotalRewardsSocial.Communicator;
using BRITEVEX.XA.Common.TRS;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/GeneralDataProtectionRegulation in the running program: the consent controller, run in the signed-in
    /// session, asks the server whether the player must consent and shows the consent (GDPR) widget when the config
    /// enables it.
    /// </summary>
    [Collection("App")]
    public sealed class GeneralDataProtectionRegulationTests : IDisposable
    {
        /// <summary>
        /// The path holds the app key "k1" that Start puts in config, and user 7. Tests store the
        /// reply here and read the recorded requests from the same path.
        /// </summary>
        private const string ConsentPath = "app/k1/user/7/consent_required";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private TestApp _app;
        private ILifetimeScope _session;

        private void Start(bool consentConfigured)
        {
            // The variable is set before the app starts so the app talks to this test's server.
            // Dispose clears it again.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object>
            {
                ["trs:appKey"] = "k1",
                ["general_data_protection_regulation:consent_required"] = consentConfigured,
            });
            // Sign-in is awaited synchronously. The returned session scope is what later resolves
            // the controller factory, the orchestrator and the widget service.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The controller is built and registered inside Host.Run, so both steps happen on the app
        /// host. Start must have run first, because both _app and _session are used here.
        /// </summary>
        private DataProtectionRegulationController RunController() => _app.Host.Run(() =>
        {
            var controller = _session.Resolve<IControllerFactory>().CreateEx<DataProtectionRegulationController>().Build();
            _session.Resolve<IModulesOrchestrator>().AddController(controller);
            return controller;
        });

        [Fact]
        public async Task ShowsTheConsentWidgetWhenTheServerSaysConsentIsRequired()
        {
            Start(consentConfigured: true);
            _server.Store(ConsentPath, "{\"consentRequired\":true}");

            var controller = RunController();

            // The session's IOneReward is cast to AndroidOneReward to read ShownWidgets and to
            // close the widget. The cast throws if another implementation is registered.
            var oneReward = (AndroidOneReward)_session.Resolve<IOneReward>();
            FeatureLogin.WaitUntil(() => oneReward.ShownWidgets.Count == 1);
            Assert.Equal("GDPR", oneReward.ShownWidgets[0]);
            // The first recorded request body carries the session id "s-1" from the sign-in.
            Assert.Contains("s-1", _server.RequestsTo(ConsentPath)[0].Body);
            // Result is still pending while the widget is open. Closing the widget below lets it
            // complete within five seconds.
            Assert.False(controller.Result.IsCompleted);

            oneReward.CloseWidget();
            await controller.Result.WaitAsync(TimeSpan.FromSeconds(5));
        }

        [Fact]
        public async Task AsksNothingAndShowsNothingWhenTheConfigIsOff()
        {
            Start(consentConfigured: false);
            _server.Store(ConsentPath, "{\"consentRequired\":true}");

            // With the flag off, the controller completes on its own, without any widget being
            // closed.
            await RunController().Result.WaitAsync(TimeSpan.FromSeconds(5));

            Assert.Empty(_server.RequestsTo(ConsentPath));
            Assert.Empty(((AndroidOneReward)_session.Resolve<IOneReward>()).ShownWidgets);
        }

        public void Dispose()
        {
            // _session stays null if Start failed before sign-in. It is disposed on the host
            // before the app that owns the host is disposed.
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app?.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
