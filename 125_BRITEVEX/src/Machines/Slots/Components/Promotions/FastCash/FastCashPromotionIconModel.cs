/*
 * Wraps another icon model so that the icons listed by FastCashPromotionRepository are drawn with
 * per-column cash nodes taken from a scene, while the other queries go to the wrapped model. The
 * constructor reads the repository's promo icon ids once. It then builds two arrays indexed by
 * reel column, one of static nodes and one of animated nodes, found by ids formed from the two
 * patterns. Icon picks from those arrays by reel index when the requested icon index is one of the
 * promo ids.
 */
using System.Linq;
using Monosyne.Content;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Components.Promotions.FastCash
{
	internal class FastCashPromotionIconModel : IconModelBase, IIconModel
	{
		/// <summary>
		/// Formatted with the column index, so column 2 gives "icon_cash_2"; the animated pattern
		/// below works the same way.
		/// </summary>
		private const string CashIconPattern = "icon_cash_{0}";
		private const string CashAnimPattern = "anim_cash_{0}";

		private readonly int[] _promoIcons;
		private readonly IIconModel _baseModel;
		private readonly ReferenceNode[] _icons;
		private readonly ReferenceNode[] _anims;

		public FastCashPromotionIconModel(IIconModel baseModel, AbstractNode iconScene, SlotParams slotParams, FastCashPromotionRepository repository)
		{
			_baseModel = baseModel;
			_promoIcons = repository.PromoIcons;

			_icons = GetIcons(iconScene, CashIconPattern, slotParams.SlotColumns);
			_anims = GetIcons(iconScene, CashAnimPattern, slotParams.SlotColumns, animated : true);
		}

		public SoundPlayerNode GetIconSound(int iconIndex)
		{
			return _baseModel.GetIconSound(iconIndex);
		}

		public int IconCount(int reelIndex)
		{
			return _baseModel.IconCount(reelIndex) + 1;
		}

		public AbstractNode Icon(int reelIndex, int iconIndex, bool animated)
		{
			if (_promoIcons.Contains(iconIndex))
			{
				return animated ? _anims[reelIndex] : _icons[reelIndex];
			}

			return _baseModel.Icon(reelIndex, iconIndex, animated);
		}

		private ReferenceNode[] GetIcons(AbstractNode iconScene, string iconPattern, int slotColumns, bool animated = false)
		{
			var result = new ReferenceNode[slotColumns];

			for (var i = 0; i < slotColumns; i++)
			{
				// A column whose node is not found keeps a null entry, so Icon returns null for a
				// promo icon on that reel.
				var node = iconScene.FindById(string.Format(iconPattern, i));
				if (node != null)
				{
					result[i] = animated ? WrapIcon(node, string.Empty) : WrapIcon((ContainerNode)node);
				}
			}

			return result;
		}

		public System.Collections.Generic.Dictionary<int, int> StaticIconsMapping => _baseModel.StaticIconsMapping;

		public System.Collections.Generic.Dictionary<int, int> AnimatedIconsMapping => _baseModel.AnimatedIconsMapping;

		public System.Collections.Generic.Dictionary<int, int> SoundsMapping => _baseModel.SoundsMapping;
	}
}
