using System;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.PlayerProfile.UiCommon;
using BRITEVEX.PlayerProfile.UiCommon.Views;

namespace BRITEVEX.PlayerProfile.View.Binding
{
    /// <summary>
    /// The binding of the profile's left panel: the profile (home) tab and each sub-feature's tab, each tab view set up
    /// with the given action (its page change requests).
    /// </summary>
    public class PlayerProfileNavigationBindingBuilder : IPlayerProfileNavigationBindingBuilder
    {
        private readonly UIFactory _uiFactory;
        private readonly ISubFeatureFacade[] _subFeatureFacades;

        public PlayerProfileNavigationBindingBuilder(UIFactory uiFactory, ISubFeatureFacade[] subFeatureFacades)
        {
            _uiFactory = uiFactory;
            _subFeatureFacades = subFeatureFacades;
        }

        public DataViewBindingEx CreateBinding(Action<IProfileItemWithPageView> setupViewAction)
        {
            var binding = new DataViewBindingEx();
            foreach (var subFeatureFacade in _subFeatureFacades)
                subFeatureFacade.RegisterNavigationViewItemBinding(binding, setupViewAction);

            binding.Bind<ProfileNavigationViewModel, ProfileNavigationView>();
            binding.RegisterViewFactory(() =>
            {
                var view = _uiFactory.CreateAndInitialize<ProfileNavigationView>();
                setupViewAction(view);
                return view;
            });
            return binding;
        }
    }
}
