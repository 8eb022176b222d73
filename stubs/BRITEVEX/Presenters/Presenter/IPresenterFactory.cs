// Stand-in for the framework's presenter factory contract (BRITEVEX.Presenters.Presenter.IPresenterFactory): makes a
// presenter with a new view over the view's scene (initialized unless the caller says not), and the presenter's own
// parameter.
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Presenters.Presenter
{
    public interface IPresenterFactory
    {
        /// <summary>The presenter, or null when the view could not be made (or the token was cancelled).</summary>
        Task<TPresenter> CreateWithViewWithParamAsync<TPresenter, TView, TParam>(TParam param, CancellationToken cancellationToken, bool initialize = true)
            where TPresenter : class
            where TView : class, IPresenterView;

        /// <summary>The presenter over a new view (initialized or not), made at once; null when the view could not be made.</summary>
        TPresenter CreateWithViewWithParam<TPresenter, TView, TParam>(TParam param, bool initialize = true)
            where TPresenter : class
            where TView : class, IPresenterView;

        /// <summary>The presenter over a new view (initialized or not), made at once; null when the view could not be made.</summary>
        TPresenter CreateWithView<TPresenter, TView>(bool initialize = true)
            where TPresenter : class
            where TView : class, IPresenterView;

        /// <summary>The presenter over a new view of one of the scenes of its multi-scene resource, chosen by the tag; null
        /// when the view could not be made (or the token was cancelled).</summary>
        Task<TPresenter> CreateWithMultiViewAsync<TPresenter, TView, TTag>(CancellationToken cancellationToken, TTag tag)
            where TPresenter : class
            where TView : class, IPresenterView;

        /// <summary>The presenter over a view that is already there, with its own parameter.</summary>
        TPresenter CreateWithParam<TPresenter, TView, TParam>(TView view, TParam param)
            where TPresenter : class
            where TView : class, IPresenterView;

        /// <summary>The presenter over a new view, or null when the view could not be made (or the token was cancelled).</summary>
        Task<TPresenter> CreateWithViewAsync<TPresenter, TView>(CancellationToken cancellationToken)
            where TPresenter : class
            where TView : class, IPresenterView;

        /// <summary>As CreateWithViewAsync; whether the view may come from a cache of views.</summary>
        Task<TPresenter> CreateWithViewAsync<TPresenter, TView>(CancellationToken cancellationToken, bool withCache)
            where TPresenter : class
            where TView : class, IPresenterView;

        /// <summary>The presenter over a view that is already there, given arguments for its constructor's parameters of their types.</summary>
        TPresenter CreateWithParameters<TPresenter, TView>(TView view, params object[] parameters)
            where TPresenter : class
            where TView : class, IPresenterView;

        /// <summary>The presenter over a view that is already there.</summary>
        TPresenter Create<TPresenter, TView>(TView view)
            where TPresenter : class
            where TView : class, IPresenterView;

        /// <summary>The presenter over a view that is already there, given by another of its view contracts.</summary>
        TPresenter Create<TPresenter, TView>(IPresenterView view)
            where TPresenter : class
            where TView : class, IPresenterView;
    }
}
