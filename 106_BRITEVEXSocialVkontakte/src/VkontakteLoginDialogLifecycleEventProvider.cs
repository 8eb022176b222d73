/*
 * Passes the SDK's dialog-opened and dialog-closed notifications on through this object's own
 * async events. It subscribes in the constructor and unsubscribes in Dispose.
 */
using System;
using Core.Utils;

namespace BRITEVEX.Social.Vkontakte
{
public class VkontakteLoginDialogLifecycleEventProvider: SF.Common.ThridParty.IThirdPartyDialogLifecycleEventProvider, IDisposable
    {
        readonly global::Vkontakte.IVkontakteSdk _vkontakte;

        public VkontakteLoginDialogLifecycleEventProvider(global::Vkontakte.IVkontakteSdk vkontakte)
        {
            _vkontakte = vkontakte;

            // Until Dispose runs, the SDK's events hold references to this instance.
            _vkontakte.DialogOpened += OnAuthorizationDialogOpening;
            _vkontakte.DialogClosed += OnAuthorizationDialogClosed;
        }

        public void Dispose()
        {
            // These must remove the same handlers added in the constructor, or forwarding
            // continues.
            _vkontakte.DialogOpened -= OnAuthorizationDialogOpening;
            _vkontakte.DialogClosed -= OnAuthorizationDialogClosed;
        }

        System.Threading.Tasks.Task OnAuthorizationDialogClosed()
        {
            // Returns the task from Fire so the SDK side can await the subscribers.
            return DialogClosed.Fire();
        }

        System.Threading.Tasks.Task OnAuthorizationDialogOpening()
        {
            return DialogOpening.Fire();
        }

        public AsyncEvent DialogOpening { get; } = new AsyncEvent();

        public AsyncEvent DialogClosed { get; } = new AsyncEvent();
    }
}
