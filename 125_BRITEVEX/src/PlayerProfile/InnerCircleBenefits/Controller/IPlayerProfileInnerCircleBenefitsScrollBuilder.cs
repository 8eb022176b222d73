/*
 * Prepares the inner circle benefits scroll. AddSeparators widens the benefit models into a
 * base-typed list that can hold separators. CreateBinding yields a binding with cache counts for
 * items and separators and optional hooks for when an item view is created or destroyed. Build
 * needs that binding to place a TableNode into a container.
 */
using System;
using System.Collections.Generic;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.Model;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.View;

namespace BRITEVEX.PlayerProfile.InnerCircleBenefits.Controller
{
	public interface IPlayerProfileInnerCircleBenefitsScrollBuilder
	{
		List<PlayerProfileInnerCircleBenefitsModelBase> AddSeparators(List<PlayerProfileInnerCircleBenefitsModel> benefitsModels);

		DataViewBinding CreateBinding(int itemCacheCount, int separatorCacheCount, Action<PlayerProfileInnerCircleBenefitsScrollItemView> onItemViewCreated = null, Action<PlayerProfileInnerCircleBenefitsScrollItemView> onItemViewDestroying = null);

		TableNode Build(ContainerNode container, DataViewBinding binding);
	}
}
