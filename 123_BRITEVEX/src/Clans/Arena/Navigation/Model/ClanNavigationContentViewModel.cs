/*
 * Holds one navigation content's display container and two cancellation sources. Dispose runs
 * once, destroys the holder's children and cancels DisposeToken, while ExternalTokenSource is
 * handed out for other code to cancel, which raises ExternalTokenCanceled.
 */
using System;
using System.Threading;
using JetBrains.Annotations;
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace BRITEVEX.Clans.Arena.Navigation.Model
{
    public class ClanNavigationContentViewModel
    {
        public event Action<ClanNavigationContentViewModel> ExternalTokenCanceled = delegate { };
        private readonly CancellationTokenSource _tokenSource = new CancellationTokenSource();
        [NotNull] private readonly CancellationTokenSource _externalTokenSource = new CancellationTokenSource();
        private bool _isDisposed;
        public readonly ContainerNode Holder;
        public readonly ClanNavigationType ContentType;

        public ClanNavigationContentViewModel(ContainerNode holder, ClanNavigationType contentType)
        {
            Holder = holder;
            ContentType = contentType;
            // The callback runs when anyone cancels ExternalTokenSource; Dispose disposes that
            // source without cancelling it, so disposing alone never raises the event.
            _externalTokenSource.Token.Register(() =>
            {
                ExternalTokenCanceled(this);
            });
        }

        /// <summary>
        /// токен для события закрытия конкретного контенкта
        /// Контент управляет жизненным циклом доущенных до него View и Presenter и эл. сритов
        /// </summary>
        public CancellationToken DisposeToken
        {
            get
            {
                if (_tokenSource.IsCancellationRequested)
                {
                    // After cancellation a new, already-cancelled token is returned instead of
                    // reading the disposed source, so reading this after Dispose still yields a
                    // cancelled token.
                    return new CancellationToken(true);
                }
                return _tokenSource.Token;
            }
        }

        public CancellationTokenSource ExternalTokenSource {get{ return _externalTokenSource; }}

        public void Dispose()
        {
            if (_isDisposed) return;
            _isDisposed = true;
            if (Holder != null) Holder.RemoveAllChildren(ComponentRemoveMode.DestroyChildren);
            _tokenSource.Cancel();
            _tokenSource.Dispose();
            _externalTokenSource.Dispose();
        }
    }
}
