/*
 * Builds the scrollable Inner Circle benefits list. AddSeparators turns benefit models into the
 * sequence of items and separators. CreateBinding maps item and separator models to their views
 * and registers how many of each view to pre-cache. Build places a fixed-size table node over a
 * container using that binding, so a caller creates the binding first and then passes it to Build.
 */
using System;
using System.Collections.Generic;
using DynamicConfig;
using Monosyne;
using Monosyne.Components;
using Monosyne.MVC;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll.Factory;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.Model;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.View;
using Size = Monosyne.Size;

namespace BRITEVEX.PlayerProfile.InnerCircleBenefits.Controller
{
    public class PlayerProfileInnerCircleBenefitsScrollBuilder : IPlayerProfileInnerCircleBenefitsScrollBuilder
    {
        private readonly IUIFactory _uiFactory;
        private readonly ITableNodeFactory _tableNodeFactory;
        private readonly IDynamicConfig _dynamicConfig;

        /// <summary>
        /// A concrete StaticTableNodeFactory is requested here, but it is stored only as
        /// ITableNodeFactory.
        /// </summary>
        public PlayerProfileInnerCircleBenefitsScrollBuilder(
            IUIFactory uiFactory,
            StaticTableNodeFactory tableNodeFactory,
            IDynamicConfig dynamicConfig)
        {
            _uiFactory = uiFactory;
            _tableNodeFactory = tableNodeFactory;
            _dynamicConfig = dynamicConfig;
        }

        /// <summary>
        /// Puts exactly one separator between consecutive benefits and none at either end. For
        /// example, 3 benefits give item, separator, item, separator, item (5 entries); 1 benefit
        /// gives only that item; an empty list gives an empty list.
        /// </summary>
        public List<PlayerProfileInnerCircleBenefitsModelBase> AddSeparators(List<PlayerProfileInnerCircleBenefitsModel> benefitsModels)
        {
            var viewItemsModels = new List<PlayerProfileInnerCircleBenefitsModelBase>();
            for (int i = 0; i < benefitsModels.Count; i++)
            {
                viewItemsModels.Add(benefitsModels[i]);
                if (i < benefitsModels.Count - 1)
                {
                    viewItemsModels.Add(new PlayerProfileInnerCircleBenefitsSeparatorModel());
                }
            }

            return viewItemsModels;
        }

        public DataViewBinding CreateBinding(
            int itemCacheCount,
            int separatorCacheCount,
            Action<PlayerProfileInnerCircleBenefitsScrollItemView> onItemViewCreated = null,
            Action<PlayerProfileInnerCircleBenefitsScrollItemView> onItemViewDestroying = null)
        {
            var binding = new DataViewResizableBindingEx();
            binding.Bind<PlayerProfileInnerCircleBenefitsModel, PlayerProfileInnerCircleBenefitsScrollItemView>();
            binding.Bind<PlayerProfileInnerCircleBenefitsSeparatorModel, PlayerProfileInnerCircleBenefitsScrollSeparatorView>();

            // Item views receive the created callback through a wrapper lambda that allows a null
            // callback, while the destroying callback is subscribed only when one is supplied.
            binding.RegisterViewFactory(() =>
            {
                var view = _uiFactory.Create<PlayerProfileInnerCircleBenefitsScrollItemView>();
                view.ViewCreated += v => { onItemViewCreated?.Invoke(v); };
                if (onItemViewDestroying != null)
                {
                    view.ViewDestroyed += onItemViewDestroying;
                }
                return view;
            });

            binding.RegisterViewFactory(() => _uiFactory.Create<PlayerProfileInnerCircleBenefitsScrollSeparatorView>());

            binding.PreCacheItem<PlayerProfileInnerCircleBenefitsScrollItemView>(itemCacheCount);
            binding.PreCacheItem<PlayerProfileInnerCircleBenefitsScrollSeparatorView>(separatorCacheCount);
            return binding;
        }

        public TableNode Build(
            ContainerNode container,
            DataViewBinding binding)
        {
            // Clears the container first, so calling Build again replaces any earlier scroll
            // instead of stacking a second one on top.
            container.RemoveAllChildren();

            // The cell size comes from a sample item view, while the scroll's position and
            // viewport size match the container's bounding rect.
            var size = GetDefaultScrollItemSize();
            var containerSize = container.BoundingRect.Size();
            var scroll = _tableNodeFactory.Create(binding, size);

            scroll.DefaultColumnResizeMode = ResizeMode.Shrink;
            scroll.SizeMode = SizeMode.Fixed;
            scroll.TransformModel.Position = container.BoundingRect.Position();
            scroll.ViewportSize = new Size(containerSize.Width, containerSize.Height);
            // Falls back to a sensitivity of 1 when the config key cannot be read.
            if (!_dynamicConfig.TryGet<float>("player_profile_settings:wheel_sensitivity", out var wheelSensitivity))
            {
                wheelSensitivity = 1f;
            }
            scroll.WheelSensitivity = wheelSensitivity;
            scroll.Initialize();

            container.AddChild(scroll);
            return scroll;
        }

        /// <summary>
        /// Creates a temporary item view only to read its ItemSize, and the using block disposes it
        /// before the size is returned.
        /// </summary>
        private Size GetDefaultScrollItemSize()
        {
            using (var itemView = _uiFactory.Create<PlayerProfileInnerCircleBenefitsScrollItemView>())
            {
                return new Size(itemView.ItemSize.Width, itemView.ItemSize.Height);
            }
        }
    }
}
