// Stand-in for SF.Common.ThridParty.SocialNetworkDialogLifecycleEventProvider (maker's framework): the dialog events of
// the signed-in player's network, from its INativeDialogFeature; a network without that feature raises none.
using System;
using System.Threading.Tasks;
using Core.Utils;
using SocialNetwork;
using SocialNetwork.Features;

namespace SF.Common.ThridParty
{
    public class SocialNetworkDialogLifecycleEventProvider : IThirdPartyDialogLifecycleEventProvider, IDisposable
    {
        private readonly INativeDialogFeature _nativeDialog;

        public SocialNetworkDialogLifecycleEventProvider(ISocialNetwork socialNetwork)
        {
            if (!socialNetwork.TryGetFeature(out _nativeDialog))
                return;
            _nativeDialog.NativeDialogOpened += OnOpened;
            _nativeDialog.NativeDialogClosed += OnClosed;
        }

        public AsyncEvent DialogOpening { get; } = new AsyncEvent();

        public AsyncEvent DialogClosed { get; } = new AsyncEvent();

        public void Dispose()
        {
            if (_nativeDialog == null)
                return;
            _nativeDialog.NativeDialogOpened -= OnOpened;
            _nativeDialog.NativeDialogClosed -= OnClosed;
        }

        private Task OnOpened() => DialogOpening.Fire();

        private Task OnClosed() => DialogClosed.Fire();
    }
}
