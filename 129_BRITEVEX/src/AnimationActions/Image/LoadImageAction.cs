/*
 * Adds a web image node for a URL as a child of a target container when the action begins. It does
 * nothing further at End or during updates.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using SF.Common.Logging;
using SF.Common.Network;
using SF.Common.UI.Controls.V3;


namespace BRITEVEX.AnimationActions.Image
{
    public class LoadImageAction : AbstractIntervalAction
    {
        private readonly ContainerNode     _target;
        private readonly string            _url;
        private readonly IWebImageLoader   _webImageLoader;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("LoadImageAction");

        public LoadImageAction(AbstractNode target, string url, IWebImageLoader webImageLoader)
        {
            // The 'as' cast yields null when the target is not a ContainerNode, and VerifyAssets
            // then rejects the action at Begin.
            _target = target as ContainerNode;
            _url = url;
            _webImageLoader = webImageLoader;
        }

        public override void Begin()
        {
            base.Begin();
            if(VerifyAssets())
            {
                var img = new WebImageNode(_target.Game, _webImageLoader)
                {
                    Url = _url
                };
                _target.AddChild(img);
            }
        }

        private bool VerifyAssets()
        {
            // An empty URL is rejected the same way as a null one.
            if (string.IsNullOrEmpty(_url))
            {
                Log.Debug(LogCategory.Machine, $"LoadImageAction. url is null. Holder id {_target?.Id}");
                return false;
            }

            if (_target == null)
            {
                Log.Debug(LogCategory.Machine, $"LoadImageAction. Holder is null. Url is {_url}");
                return false;
            }
            return true;
        }
    }
}
