// Stand-in for the framework's slot canvas token (SF.Common.View.CanvasPresenter.Token.IRequestToShowViewToken): the
// feature's place on the slot's screen; the view set on it is shown there until the token is disposed.
using System;
using Monosyne.Scene.V3;

namespace SF.Common.View.CanvasPresenter.Token
{
    public interface IRequestToShowViewToken : IDisposable
    {
        void SetView(AbstractNode view);
    }
}
