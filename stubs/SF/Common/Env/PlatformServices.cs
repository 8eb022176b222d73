// Stand-in for the framework's platform service contracts (SF.Common.Env) and their Android pieces that no
// part holds: browser, text, share and web view services, full screen, user agent, AES helper and the
// OneReward bridge (its web widgets). They act through the Android host (activities started are logged by it).
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Monosyne.Platform;

namespace SF.Common.Env
{
    public interface IBrowser
    {
        void BrowseUri(string uri);
    }

    public interface ITextCommunicator
    {
        bool CanSendSms { get; }
        bool CanSendEmail { get; }
        bool CanSendWhatsApp { get; }
        bool IsWhatsAppSupported { get; }
        Task SendSms(string text);
        Task SendEmail(string title, string body);
        Task SendWhatsApp(string message);
    }

    public interface IShareCommunicator
    {
        /// <summary>Whether the device can share to other apps.</summary>
        bool CanShare { get; }

        /// <summary>Shares a text with a subject and the image file named, from the folder given; true once the share sheet is open.</summary>
        System.Threading.Tasks.Task<bool> ShareTextWithImage(string subject, string text, string imageDirectory, string imageFileName);
    }

    public interface IWebViewPopup
    {
    }

    public interface IFullScreen
    {
    }

    public interface IUserAgentProvider
    {
        string UserAgent { get; }
    }

    public interface IAesHelper
    {
    }

    public class NoFullScreen : IFullScreen
    {
    }

    public class AesHelper : IAesHelper
    {
    }

    public static class AndroidWebdView
    {
        public static bool IsInitialized { get; private set; }

        public static void Initialize() => IsInitialized = true;
    }
}

namespace BRITEVEX.XA.Common.Browser
{
    /// <summary>Opens a page with a VIEW intent.</summary>
    public class AndroidBrowser : SF.Common.Env.IBrowser
    {
        private readonly Activity _activity;

        public AndroidBrowser(Activity activity)
        {
            _activity = activity;
        }

        public void BrowseUri(string uri) => _activity.StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(uri)));
    }
}

namespace BRITEVEX.XA.Common.Network
{
    /// <summary>The user agent of the app's HTTP calls: package, version of the OS and game view size.</summary>
    public class AndroidUserAgentProvider : SF.Common.Env.IUserAgentProvider
    {
        public AndroidUserAgentProvider(Activity activity, IPlatform platform)
        {
            var mode = platform.GameView.CurrentDisplayMode;
            UserAgent = $"{activity.PackageName} (Android; {System.Environment.OSVersion.VersionString}; {mode.Width}x{mode.Height})";
        }

        public string UserAgent { get; }
    }
}

namespace BRITEVEX.XA.Common.WebViewPopup
{
    public class AndroidWebViewPopup : SF.Common.Env.IWebViewPopup
    {
    }
}

namespace BRITEVEX.Shared.TotalRewardsSocial.Communicator
{
    public interface IOneReward
    {
        /// <summary>Shows the OneReward web widget of the name; completes when the player closes it.</summary>
        Task ShowWidget(string widget);

        /// <summary>The status points the player's next level-up gives, as the OneReward data holds them.</summary>
        double LevelUpStatusPoints { get; }
    }
}

namespace BRITEVEX.XA.Common.TRS
{
    // The OneReward SDK's web widget screen: the widget shown last stays open until the player closes it.
    public class AndroidOneReward : BRITEVEX.Shared.TotalRewardsSocial.Communicator.IOneReward
    {
        private TaskCompletionSource<bool> _closed;

        public AndroidOneReward(Monosyne.Threading.IThreadEnvironment mainThreadEnvironment) { }

        /// <summary>The SDK's OneReward data is set by whoever holds it (a test); none until then.</summary>
        public double LevelUpStatusPoints { get; set; }

        /// <summary>The widgets shown, in order.</summary>
        public System.Collections.Generic.List<string> ShownWidgets { get; } = new System.Collections.Generic.List<string>();

        public Task ShowWidget(string widget)
        {
            ShownWidgets.Add(widget);
            _closed = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            return _closed.Task;
        }

        /// <summary>The player closes the open widget.</summary>
        public void CloseWidget() => _closed?.TrySetResult(true);
    }
}

namespace BRITEVEX.Shared.Common
{
    // Android's share sheet: a SEND intent with the text, its subject and the image's file.
    public class AndroidShareCommunicator : SF.Common.Env.IShareCommunicator
    {
        public bool CanShare => true;

        public Task<bool> ShareTextWithImage(string subject, string text, string imageDirectory, string imageFileName)
        {
            var send = new Intent(Intent.ActionSend).SetType("image/*");
            send.PutExtra(Intent.ExtraSubject, subject);
            send.PutExtra(Intent.ExtraText, text);
            send.PutExtra("android.intent.extra.STREAM", System.IO.Path.Combine(imageDirectory, imageFileName));
            Application.Context.StartActivity(send);
            return Task.FromResult(true);
        }
    }
}

// Imported by the Android composition modules; nothing in the build declares a type there yet.
namespace SF.Common.Browser
{
}
