using System;
using SF.Common.Model;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.PlayerProfile.UiCommon.Views;

namespace BRITEVEX.PlayerProfile.Stash.View.Binding
{
    /// <summary>
    /// The binding of the stash page's scroll: its header (whose info button is set up with the given action) and the
    /// items panel (whose item taps go to the given action with the item's SKU).
    /// </summary>
    public class PlayerProfileStashDetailedBindingBuilder
    {
        private readonly IUIFactory _uiFactory;

        public PlayerProfileStashDetailedBindingBuilder(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public DataViewBindingEx CreateBinding(Action<IProfileViewButton<bool>> setupInfoButton, Action<SkuId> itemClicked)
        {
            var binding = new DataViewBindingEx();
            binding.Bind<StashHeaderViewModel, StashHeadItemScrollView>();
            binding.Bind<Model.StashPageModel, StashDetailedItemScrollView>();

            binding.RegisterViewFactory(() =>
            {
                var view = _uiFactory.CreateAndInitialize<StashHeadItemScrollView>();
                setupInfoButton(view);
                return view;
            });
            binding.RegisterViewFactory(() =>
            {
                var view = _uiFactory.CreateAndInitialize<StashDetailedItemScrollView>();
                view.OnStashItemButtonClicked += itemClicked;
                return view;
            });
            return binding;
        }
    }
}
