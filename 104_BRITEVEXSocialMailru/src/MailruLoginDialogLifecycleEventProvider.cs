/*
 * Relays the native dialog open and close events of an IMailRu through the AsyncEvent properties
 * DialogOpening and DialogClosed. It subscribes in the constructor and unsubscribes in Dispose.
 * Each handler returns the Task from Fire, so the IMailRu side can await the listeners.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Core.Utils;
using MailRu;
using SF.Common.ThridParty;
using AsyncEvent = Core.Utils.AsyncEvent;

namespace BRITEVEX.Social.Mailru
{
    public class MailruLoginDialogLifecycleEventProvider: IThirdPartyDialogLifecycleEventProvider, IDisposable
    {
        private readonly IMailRu _mailru;

        public MailruLoginDialogLifecycleEventProvider(IMailRu mailru)
        {
            _mailru = mailru;

            _mailru.NativeDialogOpened += OnDialogOpening;
            _mailru.NativeDialogClosed += OnDialogClosed;

        }

        /// <summary>
        /// If this never runs, the IMailRu keeps the instance alive through its handlers.
        /// </summary>
        public void Dispose()
        {
            _mailru.NativeDialogOpened -= OnDialogOpening;
            _mailru.NativeDialogClosed -= OnDialogClosed;
        }

        private Task OnDialogClosed()
        {
            return DialogClosed.Fire();
        }

        private Task OnDialogOpening()
        {
            return DialogOpening.Fire();
        }

        public AsyncEvent DialogOpening { get; } = new AsyncEvent();
        public AsyncEvent DialogClosed { get; } = new AsyncEvent();
    }
}
