// Stand-in for SF.Common.ThridParty.IThirdPartyDialogLifecycleEventProvider (maker's framework): tells the app when a
// third party's own dialog (a network's login or share dialog) opens and closes, so it can pause around it.
using Core.Utils;

namespace SF.Common.ThridParty
{
    public interface IThirdPartyDialogLifecycleEventProvider
    {
        AsyncEvent DialogOpening { get; }

        AsyncEvent DialogClosed { get; }
    }
}
