/*
 * Base types for the extra tutorial presenters: empty virtual Init and Dispose hooks that the main
 * presenter calls, plus a variant that keeps the view it was resolved for.
 */
using System;

namespace BRITEVEX.Tutorial.Handler.Presenter.Base
{
    public abstract class TutorialPresenterBase: IDisposable
    {
        public virtual void Init()
        {
        }
        
        public virtual void Dispose()
        {
        }
    }

    public abstract class TutorialPresenterWithViewBase<TView>: TutorialPresenterBase
    {
        protected readonly TView View;

        protected TutorialPresenterWithViewBase(TView view)
        {
            View = view;
        }
    }
}
