/*
 * Builds the binding that tells the profile home list which view type to create for each item
 * model, and how to create it. Each sub-feature facade first adds its own bindings to the same
 * DataViewBindingEx and receives setupViewAction. Then six fixed model-to-view pairs are added.
 * Every fixed view gets a factory: five of them pass the new view through setupButtonAction, while
 * the HelloItemScrollView factory only creates and initializes its view.
 */
using ContentSystem.Scenes;
using Monosyne.MVC;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.Common.Profile.Model;
using BRITEVEX.PlayerProfile.Model;
using BRITEVEX.PlayerProfile.UiCommon;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using BRITEVEX.Shared;
using BRITEVEX.Shared.Sound;
using System;

namespace BRITEVEX.PlayerProfile.View.Binding
{
    /// <summary>
    /// <inheritdoc cref="IPlayerProfileHomeItemsBindingBuilder"/>
    /// </summary>
    public class PlayerProfileHomeItemsBindingBuilder : IPlayerProfileHomeItemsBindingBuilder
    {
        private readonly UIFactory _uiFactory;
        /// <summary>
        /// CreateBinding walks this array in order. An empty array adds no sub-feature bindings,
        /// and a null one makes the foreach throw.
        /// </summary>
        private readonly ISubFeatureFacade[] _subFeatureFacades;

        public PlayerProfileHomeItemsBindingBuilder(UIFactory uiFactory, ISubFeatureFacade[] subFeatureFacades)
        {
            _uiFactory = uiFactory;
            _subFeatureFacades = subFeatureFacades;
        }
        
        /// <summary>
        /// setupViewAction goes only to the facades. setupButtonAction is captured by the factory
        /// lambdas and runs once for each view they create, not when the binding is built.
        /// </summary>
        public DataViewBindingEx CreateBinding(Action<IProfileItemWithPageView> setupViewAction,
            Action<IProfileViewButton<PlayerProfileButtonActionModel>> setupButtonAction)
        {
            var viewBinding = new DataViewBindingEx();
            
            foreach (var subFeatureFacade in _subFeatureFacades)
            {
                subFeatureFacade.RegisterHomeItemBinding(viewBinding, setupViewAction);
            }

            viewBinding.Bind<PlayerProfileDataModel, PlayerDetailsItemScrollView>();
            viewBinding.Bind<FacebookConnectModel, FacebookConnectItemScrollView>();
            viewBinding.Bind<InnerCircleBenefitsModel, InnerCircleBenefitsItemScrollView>();
            viewBinding.Bind<ContactSupportModel, ContactSupportItemScrollView>();
            viewBinding.Bind<HelloViewModel, HelloItemScrollView>();
            viewBinding.Bind<NotificationsViewModel, NotificationsItemScrollView>();

            // Each factory call produces a fresh view, so the setup action is applied to every
            // instance separately.
            viewBinding.RegisterViewFactory<PlayerDetailsItemScrollView>(() =>
            {
                return GetItemScrollView<PlayerDetailsItemScrollView>(setupButtonAction);
            });
            viewBinding.RegisterViewFactory<FacebookConnectItemScrollView>(() =>
            {
                return GetItemScrollView<FacebookConnectItemScrollView>(setupButtonAction);
            });
            viewBinding.RegisterViewFactory<InnerCircleBenefitsItemScrollView>(() =>
            {
                return GetItemScrollView<InnerCircleBenefitsItemScrollView>(setupButtonAction);
            });
            viewBinding.RegisterViewFactory<ContactSupportItemScrollView>(() =>
            {
                return GetItemScrollView<ContactSupportItemScrollView>(setupButtonAction);
            });
            viewBinding.RegisterViewFactory<NotificationsItemScrollView>(() =>
            {
                return GetItemScrollView<NotificationsItemScrollView>(setupButtonAction);
            });
            viewBinding.RegisterViewFactory<HelloItemScrollView>(() =>
            {
                return _uiFactory.CreateAndInitialize<HelloItemScrollView>();
            });

            return viewBinding;
        }

        /// <summary>
        /// Action&lt;in T&gt; is contravariant, so the
        /// Action&lt;IProfileViewButton&lt;PlayerProfileButtonActionModel&gt;&gt; passed above
        /// converts to Action&lt;T&gt; for each view type that implements that interface. A null
        /// setupAction throws here, after the view has already been created.
        /// </summary>
        private T GetItemScrollView<T>(Action<T> setupAction) where T : IDisposableOwner
        {
            var result = _uiFactory.CreateAndInitialize<T>();
            setupAction(result);
            return result;
        }
    }
}
