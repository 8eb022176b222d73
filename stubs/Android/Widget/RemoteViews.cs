// Stand-in for Android.Widget.RemoteViews: a layout of another process, with the texts set on its views.
using System.Collections.Generic;

namespace Android.Widget
{
    public partial class RemoteViews : Java.Lang.Object
    {
        private readonly Dictionary<int, string> _texts = new Dictionary<int, string>();

        public RemoteViews(string packageName, int layoutId)
        {
            Package = packageName;
            LayoutId = layoutId;
        }

        public virtual string Package { get; }
        public virtual int LayoutId { get; }

        public virtual void SetTextViewText(int viewId, string text) => _texts[viewId] = text;

        /// <summary>The text the view with this id shows once the layout is inflated (null if none was set).</summary>
        public virtual string GetTextViewText(int viewId) => _texts.TryGetValue(viewId, out var text) ? text : null;
    }
}
