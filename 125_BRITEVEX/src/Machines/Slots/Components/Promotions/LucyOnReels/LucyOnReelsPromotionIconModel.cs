/*
 * Decorates another icon model so that a fixed set of promo icon indexes is drawn with nodes found
 * by name in an icons container. Every other index, and all counts, sounds and mappings, come from
 * the wrapped model. The constructor looks up a static and an animated node for each promo index
 * through the name convention and wraps each one it finds.
 */
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Promotions.LucyOnReels
{
	public class LucyOnReelsPromotionIconModel : IconModelBase, IIconModel
	{		
		private readonly IIconModel _currentModel;
		private readonly int[] _promoIcons;
		private readonly Dictionary<int, AbstractNode> _staticIcons;
		private readonly Dictionary<int, AbstractNode> _animIcons;

		public LucyOnReelsPromotionIconModel(IIconModel currentModel, AbstractNode icons, IIconNameConvention nameConvention, string animationName, params int[] promoIcons)
		{
			_promoIcons = promoIcons;
			_currentModel = currentModel;
			_staticIcons = new Dictionary<int, AbstractNode>();
			_animIcons = new Dictionary<int, AbstractNode>();

			// A duplicate index simply overwrites the same dictionary entries.
			foreach (var promoIcon in promoIcons)
			{
				var staticIcon = icons.FindById(nameConvention.GetName(promoIcon));
				if (staticIcon != null)
				{
					_staticIcons[promoIcon] = WrapIcon((ContainerNode)staticIcon);
				}

				var animIcon = icons.FindById(nameConvention.GetName(promoIcon, true));
				if (animIcon != null)
				{
					_animIcons[promoIcon] = WrapIcon(animIcon, animationName);
				}
			}
		}

		public int IconCount(int reelIndex)
		{
			return _currentModel.IconCount(reelIndex);
		}

		/// <summary>
		/// For a promo index the wrapped model is not consulted, so if no node was found for it in
		/// the requested form, the result is null.
		/// </summary>
		public AbstractNode Icon(int reelIndex, int iconIndex, bool animated)
		{
			if (Array.IndexOf(_promoIcons, iconIndex) >= 0)
			{
				AbstractNode node;

				if (animated)
				{
					_animIcons.TryGetValue(iconIndex, out node);
				}
				else
				{
					_staticIcons.TryGetValue(iconIndex, out node);
				}

				return node;
			}
			else
			{
				return _currentModel.Icon(reelIndex, iconIndex, animated);
			}
		}

		public SoundPlayerNode GetIconSound(int iconIndex)
		{
			return _currentModel.GetIconSound(iconIndex);
		}

		public Dictionary<int, int> StaticIconsMapping => _currentModel.StaticIconsMapping;

		public Dictionary<int, int> AnimatedIconsMapping => _currentModel.AnimatedIconsMapping;

		public Dictionary<int, int> SoundsMapping => _currentModel.SoundsMapping;
	}
}
