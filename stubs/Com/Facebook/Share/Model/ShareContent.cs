// Stand-in for the Facebook Android SDK's share models (Com.Facebook.Share.Model): link, Open Graph and game request
// contents with their builders, holding what the builders were given.
using System.Collections.Generic;

namespace Com.Facebook.Share.Model
{
    public abstract class ShareContent : Java.Lang.Object
    {
    }

    public class ShareLinkContent : ShareContent
    {
        public string ContentTitle { get; private set; }
        public string ContentDescription { get; private set; }
        public Android.Net.Uri ImageUrl { get; private set; }
        public Android.Net.Uri ContentUrl { get; private set; }

        public class Builder : Java.Lang.Object
        {
            /// <summary>
            /// Build returns this same object every time, and the same holds for every builder in
            /// this file. Setters called after Build therefore change content that was already
            /// built, while the SDK's Build makes a new object on each call.
            /// </summary>
            readonly ShareLinkContent _content = new ShareLinkContent();

            public Builder SetContentTitle(string title) { _content.ContentTitle = title; return this; }
            public Builder SetContentDescription(string description) { _content.ContentDescription = description; return this; }
            public Builder SetImageUrl(Android.Net.Uri imageUrl) { _content.ImageUrl = imageUrl; return this; }
            public Builder SetContentUrl(Android.Net.Uri contentUrl) { _content.ContentUrl = contentUrl; return this; }
            public ShareLinkContent Build() => _content;
        }
    }

    public class ShareOpenGraphObject : Java.Lang.Object
    {
        public IReadOnlyDictionary<string, string> Strings => _strings;
        readonly Dictionary<string, string> _strings = new Dictionary<string, string>();

        public class Builder : Java.Lang.Object
        {
            readonly ShareOpenGraphObject _object = new ShareOpenGraphObject();

            public Builder PutString(string key, string value) { _object._strings[key] = value; return this; }
            public ShareOpenGraphObject Build() => _object;
        }
    }

    public class ShareOpenGraphAction : Java.Lang.Object
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public string ActionType { get; private set; }
        public object Get(string key) => _values.TryGetValue(key, out var value) ? value : null;

        public class Builder : Java.Lang.Object
        {
            readonly ShareOpenGraphAction _action = new ShareOpenGraphAction();

            public Builder SetActionType(string actionType) { _action.ActionType = actionType; return this; }
            public Builder PutObject(string key, ShareOpenGraphObject value) { _action._values[key] = value; return this; }
            public Builder PutString(string key, string value) { _action._values[key] = value; return this; }
            public ShareOpenGraphAction Build() => _action;
        }
    }

    public class ShareOpenGraphContent : ShareContent
    {
        public string PreviewPropertyName { get; private set; }
        public ShareOpenGraphAction Action { get; private set; }

        public class Builder : Java.Lang.Object
        {
            readonly ShareOpenGraphContent _content = new ShareOpenGraphContent();

            public Builder SetPreviewPropertyName(string name) { _content.PreviewPropertyName = name; return this; }
            public Builder SetAction(ShareOpenGraphAction action) { _content.Action = action; return this; }
            public ShareOpenGraphContent Build() => _content;
        }
    }

    public class GameRequestContent : Java.Lang.Object
    {
        public string Title { get; private set; }
        public string Message { get; private set; }
        public string To { get; private set; }
        public string Data { get; private set; }
        public Filters Filter { get; private set; }

        /// <summary>The SDK's Java enum of recipient filters.</summary>
        public sealed class Filters : Java.Lang.Object
        {
            public static readonly Filters AppUsers = new Filters();
            public static readonly Filters AppNonUsers = new Filters();
        }

        public class Builder : Java.Lang.Object
        {
            readonly GameRequestContent _content = new GameRequestContent();

            public Builder SetTitle(string title) { _content.Title = title; return this; }
            public Builder SetMessage(string message) { _content.Message = message; return this; }
            public Builder SetTo(string to) { _content.To = to; return this; }
            public Builder SetData(string data) { _content.Data = data; return this; }
            public Builder SetFilters(Filters filters) { _content.Filter = filters; return this; }
            public GameRequestContent Build() => _content;
        }
    }
}
