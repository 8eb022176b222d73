// Stand-in for Com.Facebook.Share.Widget.ShareDialog and GameRequestDialog and Com.Facebook.Share.SharerResult (Facebook
// Android SDK). The player goes through with a dialog only while signed in to the registered account; otherwise the
// dialog is cancelled. A share is recorded in FacebookSdkStandIn.Shared.
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Facebook.Share.Model;

namespace Com.Facebook.Share
{
    public class SharerResult : Java.Lang.Object
    {
        public SharerResult(string postId)
        {
            PostId = postId;
        }

        public string PostId { get; }
    }
}

namespace Com.Facebook.Share.Widget
{
    public class ShareDialog : Java.Lang.Object
    {
        CallbackManager _callbackManager;

        public ShareDialog(Android.App.Activity activity)
        {
        }

        public void RegisterCallback(ICallbackManager callbackManager, IFacebookCallback callback)
        {
            _callbackManager = (CallbackManager)callbackManager;
            _callbackManager.Register(RequestCode.Share, callback);
        }

        /// <summary>
        /// This stub ignores mode and calls the callback at once, inside Show, with no dialog on
        /// screen; the SDK picks the dialog by mode and reports only after it closes.
        /// </summary>
        public void Show(ShareContent content, Mode mode)
        {
            SharerResult result = null;
            if (FacebookSdkStandIn.SignedInAccount() != null)
            {
                FacebookSdkStandIn.RecordShare(content);
                result = new SharerResult(FacebookSdkStandIn.NextId("post_"));
            }
            _callbackManager?.Deliver(RequestCode.Share, result);
        }

        /// <summary>The SDK's Java enum: ValueOf takes the Java constant name and throws for any other.</summary>
        public sealed class Mode : Java.Lang.Object
        {
            static readonly string[] Names = { "AUTOMATIC", "NATIVE", "WEB", "FEED" };

            Mode(string name)
            {
                Name = name;
            }

            public string Name { get; }

            /// <summary>
            /// Each call makes a new Mode here, whereas Java's valueOf returns the one enum
            /// constant.
            /// </summary>
            public static Mode ValueOf(string name) =>
                Array.IndexOf(Names, name) >= 0 ? new Mode(name) : throw new ArgumentException("No enum constant com.facebook.share.widget.ShareDialog.Mode." + name);
        }
    }

    public class GameRequestDialog : Java.Lang.Object
    {
        CallbackManager _callbackManager;

        public GameRequestDialog(Android.App.Activity activity)
        {
        }

        public void RegisterCallback(ICallbackManager callbackManager, IFacebookCallback callback)
        {
            _callbackManager = (CallbackManager)callbackManager;
            _callbackManager.Register(RequestCode.GameRequest, callback);
        }

        /// <summary>The request goes to the ids in To, or with a filter to the friends it selects.</summary>
        public void Show(GameRequestContent content)
        {
            Result result = null;
            var me = FacebookSdkStandIn.SignedInAccount();
            if (me != null)
            {
                var recipients = content.Filter == GameRequestContent.Filters.AppUsers ? me.Friends.Where(f => f.UsesApp).Select(f => f.Id)
                    : content.Filter == GameRequestContent.Filters.AppNonUsers ? me.Friends.Where(f => !f.UsesApp).Select(f => f.Id)
                    : (content.To ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                FacebookSdkStandIn.RecordShare(content);
                result = new Result(FacebookSdkStandIn.NextId("request_"), recipients.ToList());
            }
            _callbackManager?.Deliver(RequestCode.GameRequest, result);
        }

        public class Result : Java.Lang.Object
        {
            public Result(string requestId, IList<string> requestRecipients)
            {
                RequestId = requestId;
                RequestRecipients = requestRecipients;
            }

            public string RequestId { get; }
            public IList<string> RequestRecipients { get; }
        }
    }
}
