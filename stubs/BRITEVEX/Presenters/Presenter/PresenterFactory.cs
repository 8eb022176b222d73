// Stand-in for the framework's presenter factory (BRITEVEX.Presenters.Presenter.PresenterFactory): the view is made (and
// initialized, unless the caller says not) by the UI factory over its scene (a blank placeholder scene in this program),
// and the presenter by the container of the scope the factory was resolved in, with the view in its parameters (and its
// own parameter, when given). A view whose scene cannot be had gives no presenter.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Autofac.Core;
using BRITEVEX.AutofacExtensions;
using ContentSystem;
using SF.Common.View;

namespace BRITEVEX.Presenters.Presenter
{
    public class PresenterFactory : IPresenterFactory
    {
        private static readonly MethodInfo CreateView = typeof(IUIFactory).GetMethod(nameof(IUIFactory.CreateAndInitializeAsync), new[] { typeof(CancellationToken) });
        private static readonly MethodInfo CreateViewUninitialized = typeof(IUIFactory).GetMethod(nameof(IUIFactory.Create), 1, new[] { typeof(bool), typeof(object) });

        private static readonly MethodInfo CreateMultiView = typeof(IUIFactory).GetMethod(nameof(IUIFactory.Create), 2, new[] { typeof(bool), typeof(object) });

        private readonly ILifetimeScope _scope;
        private readonly IUIFactory _uiFactory;

        public PresenterFactory(ILifetimeScope scope, IUIFactory uiFactory)
        {
            _scope = scope;
            _uiFactory = uiFactory;
        }

        public Task<TPresenter> CreateWithViewAsync<TPresenter, TView>(CancellationToken cancellationToken)
            where TPresenter : class
            where TView : class, IPresenterView
        {
            return Create<TPresenter, TView>(cancellationToken, true);
        }

        /// <summary>There is no cache of views here: the view is always new.</summary>
        public Task<TPresenter> CreateWithViewAsync<TPresenter, TView>(CancellationToken cancellationToken, bool withCache)
            where TPresenter : class
            where TView : class, IPresenterView
        {
            return Create<TPresenter, TView>(cancellationToken, true);
        }

        public Task<TPresenter> CreateWithViewWithParamAsync<TPresenter, TView, TParam>(TParam param, CancellationToken cancellationToken, bool initialize = true)
            where TPresenter : class
            where TView : class, IPresenterView
        {
            return Create<TPresenter, TView>(cancellationToken, initialize, new TypedParameter(typeof(TParam), param));
        }

        public TPresenter CreateWithParam<TPresenter, TView, TParam>(TView view, TParam param)
            where TPresenter : class
            where TView : class, IPresenterView
        {
            return _scope.Resolve<TPresenter>(
                new TypedParameter(typeof(PresenterParameters), new PresenterParameters(view)),
                new TypedParameter(typeof(TParam), param));
        }

        public TPresenter CreateWithViewWithParam<TPresenter, TView, TParam>(TParam param, bool initialize = true)
            where TPresenter : class
            where TView : class, IPresenterView
        {
            // The UI factory makes views at once, so the task is done here.
            return Create<TPresenter, TView>(CancellationToken.None, initialize, new TypedParameter(typeof(TParam), param)).GetAwaiter().GetResult();
        }

        public async Task<TPresenter> CreateWithMultiViewAsync<TPresenter, TView, TTag>(CancellationToken cancellationToken, TTag tag)
            where TPresenter : class
            where TView : class, IPresenterView
        {
            if (cancellationToken.IsCancellationRequested)
                return null;
            TView view;
            try
            {
                view = (TView)CreateMultiView.MakeGenericMethod(typeof(TView), typeof(SF.Common.UI.MultiSceneResourceAttribute))
                    .Invoke(_uiFactory, new object[] { true, tag });
            }
            catch (TargetInvocationException e) when (e.InnerException is ContentException)
            {
                return null;
            }
            await Task.Yield();
            return _scope.Resolve<TPresenter>(new TypedParameter(typeof(PresenterParameters), new PresenterParameters(view)));
        }

        public TPresenter CreateWithView<TPresenter, TView>(bool initialize = true)
            where TPresenter : class
            where TView : class, IPresenterView
        {
            // The UI factory makes views at once, so the task is done here.
            return Create<TPresenter, TView>(CancellationToken.None, initialize).GetAwaiter().GetResult();
        }

        public TPresenter Create<TPresenter, TView>(TView view)
            where TPresenter : class
            where TView : class, IPresenterView
        {
            return _scope.Resolve<TPresenter>(new TypedParameter(typeof(PresenterParameters), new PresenterParameters(view)));
        }

        public TPresenter Create<TPresenter, TView>(IPresenterView view)
            where TPresenter : class
            where TView : class, IPresenterView
        {
            return Create<TPresenter, TView>((TView)view);
        }

        public TPresenter CreateWithParameters<TPresenter, TView>(TView view, params object[] parameters)
            where TPresenter : class
            where TView : class, IPresenterView
        {
            // A typed array given alone (a model's choices) is one argument: C# hands it over as the params array itself.
            if (parameters != null && parameters.GetType() != typeof(object[]))
                parameters = new object[] { parameters };
            // Each argument goes to the constructor's parameter of its type (the first given of a type wins).
            var byType = parameters.Where(value => value != null).Select(value => (Parameter)new ResolvedParameter(
                (p, c) => p.ParameterType.IsInstanceOfType(value),
                (p, c) => value));
            return _scope.Resolve<TPresenter>(new Parameter[] { new TypedParameter(typeof(PresenterParameters), new PresenterParameters(view)) }
                .Concat(byType));
        }

        private async Task<TPresenter> Create<TPresenter, TView>(CancellationToken cancellationToken, bool initialize, params Parameter[] parameters)
            where TPresenter : class
            where TView : class, IPresenterView
        {
            if (cancellationToken.IsCancellationRequested)
                return null;
            TView view;
            try
            {
                view = initialize
                    ? await (Task<TView>)CreateView.MakeGenericMethod(typeof(TView)).Invoke(_uiFactory, new object[] { cancellationToken })
                    : (TView)CreateViewUninitialized.MakeGenericMethod(typeof(TView)).Invoke(_uiFactory, new object[] { false, null });
            }
            catch (TargetInvocationException e) when (e.InnerException is ContentException || e.InnerException is OperationCanceledException)
            {
                return null;
            }
            catch (Exception e) when (e is ContentException || e is OperationCanceledException)
            {
                return null;
            }
            var viewParameter = new TypedParameter(typeof(PresenterParameters), new PresenterParameters(view));
            return _scope.Resolve<TPresenter>(new Parameter[] { viewParameter }.Concat(parameters));
        }
    }

    public class PresenterFactoryModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PresenterFactory>().As<IPresenterFactory>();
        }
    }
}
