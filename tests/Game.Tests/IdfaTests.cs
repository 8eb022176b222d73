/*
 * Tests tracking consent in the started program. Each instance points GAME_SETTING_content_root at
 * a fresh temp folder before starting the app, and Dispose deletes that folder. ShowIdfa opens a
 * child scope with a PlatformConsent registered as IIdfaService. It sends ShowIdfa through
 * GenericCommandProxy on the host thread, with a new node as the view context, and Popup waits for
 * what appears there. PlatformConsent counts the times its system prompt is shown and applies a
 * preset answer. Client is a DispatchProxy that logs each Facebook call into a shared list. The id
 * decorator and the Facebook wrapper are built directly around these.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Idfa.API.Events;
using BRITEVEX.Idfa.Model;
using BRITEVEX.Idfa.Service;
using BRITEVEX.Idfa.Settings;
using BRITEVEX.IOS.Facebook;
using Facebook.Common;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Env;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 055's tracking consent in the started program: the consent prompt sent as "IdfaTopic"/"ShowIdfa" (on this
    /// Android device the platform has no consent prompt, so the game goes on as consented; with a platform consent
    /// service the prompt runs its popups on a view context), advertiser ids taken out of the device's ids without
    /// consent, and the full or the limited Facebook login chosen by consent.
    /// </summary>
    [Collection("App")]
    public sealed class IdfaTests : IDisposable
    {
        /// <summary>
        /// A Guid in "N" format (32 hex digits, no dashes) gives each test instance its own folder.
        /// </summary>
        private readonly string _content = Path.Combine(Path.GetTempPath(), "idfa-" + Guid.NewGuid().ToString("N"));
        private readonly TestApp _app;

        public IdfaTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _content);
            _app = TestApp.Start();
        }

        /// <summary>Sends ShowIdfa from a scope where the platform's consent service is the given one.</summary>
        private (Task<bool> Result, ContainerNode Screen) ShowIdfa(IIdfaService platform, CancellationToken stop = default(CancellationToken))
        {
            // Autofac lets a registration in a child lifetime scope override the container's own.
            // Resolutions in this scope therefore get the given consent service, while the rest of
            // the app keeps its own.
            var scope = _app.Container.BeginLifetimeScope(b => b.RegisterInstance(platform).As<IIdfaService>());
            return _app.Host.Run(() =>
            {
                // The node is created and initialized on the host thread before it is handed to
                // the command as the view context.
                var screen = new ContainerNode(_app.Game) { Id = "screen" };
                screen.Initialize();
                // The returned Task<bool> completes only once the consent flow ends. The tests
                // await it after answering or cancelling the popups.
                var result = scope.Resolve<GenericCommandProxy>().Execute<bool, ShowIdfaCommandParams>("IdfaTopic", "ShowIdfa",
                    new ShowIdfaCommandParams { ViewContext = new ViewContext(screen, "screen"), StopToken = stop });
                return (result, screen);
            });
        }

        private AbstractNode Popup(ContainerNode screen)
        {
            // The overlay is added alongside the popup, so the first child that isn't the overlay
            // is taken as the popup. The wait covers the popup being added asynchronously.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => screen.Children.Any(c => c.Id != OverlayFactory.OverlayId)));
            return _app.Host.Run(() => screen.Children.First(c => c.Id != OverlayFactory.OverlayId));
        }

        [Fact]
        public async Task On_this_device_the_prompt_goes_on_as_consented_and_with_a_prompt_the_player_is_asked()
        {
            // No scope is used here, so the container's own IIdfaService answers, and no popup has
            // to be touched for the task to finish.
            var onDevice = _app.Host.Run(() => _app.Resolve<GenericCommandProxy>().Execute<bool, ShowIdfaCommandParams>("IdfaTopic", "ShowIdfa",
                new ShowIdfaCommandParams { ViewContext = new ViewContext(new ContainerNode(_app.Game), "screen") }));
            Assert.True(await onDevice);

            var platform = new PlatformConsent { Answer = IdfaStatus.Confirmed };
            var (result, screen) = ShowIdfa(platform);
            var popup = Popup(screen);
            Assert.Contains(screen.Children, c => c.Id == OverlayFactory.OverlayId);
            // Touching MainButton with an UpEvent answers the game's popup. Only then is the
            // system prompt shown, once, giving Confirmed. Afterwards both the popup and the
            // overlay are gone.
            _app.Host.Run(() => popup.FindById<ButtonNode>("MainButton").Touch(new UpEvent()));

            Assert.True(await result);
            Assert.Equal(1, platform.Asked);
            Assert.Empty(_app.Host.Run(() => screen.Children));
        }

        [Fact]
        public async Task A_prompt_left_unanswered_asks_nothing_and_a_player_who_declined_gets_the_instructions()
        {
            // The screen closes while the game's popup is up.
            var platform = new PlatformConsent { Answer = IdfaStatus.Confirmed };
            var stop = new CancellationTokenSource();
            var (result, screen) = ShowIdfa(platform, stop.Token);
            Popup(screen);
            // Cancelling the stop token while the game's popup is up ends the flow with false,
            // before the system prompt is reached.
            _app.Host.Run(stop.Cancel);
            Assert.False(await result);
            Assert.Equal(0, platform.Asked);

            // Declined before: the system prompt can't be shown again, only how to change it in the settings.
            var declined = new PlatformConsent { Status = IdfaStatus.Declined, IdfaDialogAvailabel = false };
            (result, screen) = ShowIdfa(declined);
            var instructions = Popup(screen);
            _app.Host.Run(() => instructions.FindById<ButtonNode>("MainButton").Touch(new UpEvent()));
            Assert.False(await result);
            Assert.Equal(0, declined.Asked);
        }

        [Fact]
        public async Task Advertiser_ids_are_taken_out_of_the_device_ids_without_consent()
        {
            // The same inner id service, resolved by its registration name, is wrapped twice. Only
            // the consent status differs between the two.
            var google = _app.Container.ResolveNamed<SF.Common.Env.IIdService>("IdServiceWithNetworkDecorator");

            var withoutConsent = new DeviceIdentification();
            await new IdServiceWithIdfaDecorator(google, new PlatformConsent { Status = IdfaStatus.Declined }).FillIdentificationAsync(withoutConsent);
            var withConsent = new DeviceIdentification();
            await new IdServiceWithIdfaDecorator(google, new PlatformConsent { Status = IdfaStatus.Confirmed }).FillIdentificationAsync(withConsent);

            // Without consent the advertiser id is the empty string, not null, and the device's
            // Udid is still filled.
            Assert.Equal(string.Empty, withoutConsent.IdForAdvertiser);
            Assert.NotEmpty(withoutConsent.Udid);
            Assert.False(string.IsNullOrEmpty(withConsent.IdForAdvertiser));
        }

        [Fact]
        public async Task Facebook_login_is_limited_without_consent_and_after_a_limited_login()
        {
            var calls = new List<string>();
            // Both clients write to one list, so the order of calls across the full and the
            // limited client is recorded.
            var full = Client.Create<IFacebook>("full", calls);
            var limited = Client.Create<ILimitedFacebook>("limited", calls);
            var consent = new PlatformConsent { Status = IdfaStatus.Declined };
            var settings = _app.Resolve<IIdfaApplicationSettings>();
            var facebook = new FacebookWithIdfaWrapper(full, limited, consent, settings);

            // Consent is Declined, so this login goes through the limited client.
            await facebook.Authenticate();
            // The wrapper holds this same PlatformConsent object, so changing Status here changes
            // what it sees on later calls.
            consent.Status = IdfaStatus.Confirmed;
            // The last login was limited: it stays limited, unless the cached login is ignored.
            await facebook.GetMe();
            // ignoreCachedToken together with Confirmed consent switches to the full client. The
            // later GetMe follows it, and the limited-flow setting is cleared.
            await facebook.Authenticate(ignoreCachedToken: true);
            await facebook.GetMe();

            Assert.Equal(new[] { "limited Authenticate", "limited GetMe", "full Authenticate", "full GetMe" }, calls);
            Assert.False(settings.LoginedViaLimitedFlow.Value);
        }

        public void Dispose()
        {
            _app.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // Removes the content folder and everything in it, after the app that used it has been
            // disposed.
            Directory.Delete(_content, true);
        }

        /// <summary>The platform's tracking consent (the system prompt and the player's answer in it).</summary>
        private sealed class PlatformConsent : IIdfaService
        {
            /// <summary>
            /// Defaults to true, so the system prompt can be shown unless a test turns it off. The
            /// typo in the name matches the property the consent service declares.
            /// </summary>
            public bool IdfaDialogAvailabel { get; set; } = true;
            public bool IdfaRequestEnabled { get; set; } = true;
            public IdfaStatus Status { get; set; }
            public IdfaStatus Answer { get; set; }
            public int Asked { get; private set; }

            /// <summary>
            /// Each call counts one showing, sets Status to the preset Answer and marks the dialog
            /// unavailable, as a system prompt that can't be shown twice.
            /// </summary>
            public Task ShowIdfaRequestDialog()
            {
                Asked++;
                Status = Answer;
                IdfaDialogAvailabel = false;
                return Task.CompletedTask;
            }
        }

        /// <summary>A Facebook client that records the calls made to it.</summary>
        public class Client : DispatchProxy
        {
            private string _name;
            private List<string> _calls;

            /// <summary>
            /// DispatchProxy.Create returns an object that implements T and derives from Client.
            /// The cast through object reaches its private fields to set the name and the shared
            /// list.
            /// </summary>
            public static T Create<T>(string name, List<string> calls)
            {
                var client = DispatchProxy.Create<T, Client>();
                var proxy = (Client)(object)client;
                proxy._name = name;
                proxy._calls = calls;
                return client;
            }

            /// <summary>
            /// Every call on the proxied interface lands here. It records "name Method" and then
            /// returns a default-shaped result without doing anything else.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                _calls.Add(_name + " " + targetMethod.Name);
                var type = targetMethod.ReturnType;
                // For a Task<T> return, FromResult is built for that T and given null. For
                // example, a Task<string> method gets a completed task holding null.
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
                    return typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(type.GetGenericArguments()[0]).Invoke(null, new object[] { null });
                // A plain Task gets a completed task, and a value type other than void gets its
                // default (false for bool). Void and reference types get null.
                return type == typeof(Task) ? Task.CompletedTask : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }
    }
}
