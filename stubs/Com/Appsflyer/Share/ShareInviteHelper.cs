// Stand-in for the AppsFlyer Android SDK's invite links (Com.Appsflyer.Share: ShareInviteHelper, LinkGenerator):
// the link is built from the SDK's settings and the parameters given, without contacting anything.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Com.Appsflyer.Share
{
    public static partial class ShareInviteHelper
    {
        /// <summary>A generator for a user invite, as the SDK makes it: channel af_app_invites, referrer ids set.</summary>
        public static LinkGenerator GenerateInviteUrl(Context context)
        {
            var sdk = AppsFlyerLib.Instance;
            var generator = new LinkGenerator("af_app_invites", sdk.AppInviteOneLinkId, sdk.OneLinkCustomDomain);
            generator.AddParameter("af_referrer_uid", sdk.GetAppsFlyerUID(context));
            generator.AddParameter("af_referrer_customer_id", sdk.CustomerUserId);
            generator.AddParameter("af_siteid", context?.PackageName);
            return generator;
        }
    }

    public partial class LinkGenerator : Java.Lang.Object
    {
        private readonly string _mediaSource;
        private readonly string _oneLinkId;
        private readonly string _customDomain;
        private readonly List<KeyValuePair<string, string>> _parameters = new List<KeyValuePair<string, string>>();
        private string _brandDomain;

        public LinkGenerator(string mediaSource, string oneLinkId, string customDomain)
        {
            _mediaSource = mediaSource;
            _oneLinkId = oneLinkId;
            _customDomain = customDomain;
        }

        public virtual LinkGenerator SetBrandDomain(string brandDomain)
        {
            _brandDomain = brandDomain;
            return this;
        }

        public virtual LinkGenerator AddParameter(string key, string value)
        {
            if (string.IsNullOrEmpty(key) || value == null)
                return this;
            _parameters.RemoveAll(p => p.Key == key);
            _parameters.Add(new KeyValuePair<string, string>(key, value));
            return this;
        }

        public virtual LinkGenerator AddParameters(IDictionary<string, string> parameters)
        {
            if (parameters != null)
                foreach (var pair in parameters)
                    AddParameter(pair.Key, pair.Value);
            return this;
        }

        /// <summary>
        /// The long OneLink: https://{brand or custom domain}/{OneLink id}?pid={media source}&amp;{parameters}.
        /// Reported to the listener at once; an error when no OneLink id was set on the SDK.
        /// </summary>
        public virtual void GenerateLink(Context context, CreateOneLinkHttpTask.IResponseListener listener)
        {
            if (string.IsNullOrEmpty(_oneLinkId))
            {
                listener?.OnResponseError("OneLink id is not set (AppsFlyerLib.SetAppInviteOneLink)");
                return;
            }
            listener?.OnResponse(BuildLink());
        }

        private string BuildLink()
        {
            var domain = _brandDomain ?? _customDomain ?? "app.onelink.me";
            var query = new[] { new KeyValuePair<string, string>("pid", _mediaSource) }.Concat(_parameters)
                .Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value));
            return $"https://{domain}/{_oneLinkId}?{string.Join("&", query)}";
        }
    }
}
