/*
 * Shows one bundle SKU in a chest reward layout. The SKU handler attaches an icon through AddSku,
 * SetData feeds the model to that icon, and text goes either to an amount line or, for one special
 * SKU id, to a split two-line form. AddSku must run before SetData, because SetData calls the icon
 * that AddSku stores.
 */
using System.Linq;
using BRITEVEX.Bundles.API.Model;
using Monosyne.Ext.Utils;
using SF.Common;
using SF.Common.UI.Settings;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using BRITEVEX.SkuHandler.API.View;
using BRITEVEX.SkuHandler.API.Model;
using Monosyne.Tools;

namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.UI
{
    public class ChestSkuUnitView : ISkuOwner
    {
        /// <summary>
        /// Character in a description that is cut out of the first special line and gathered into
        /// the second.
        /// </summary>
        private const char StarGlyphSubstitute = '#';
            
        private readonly BoundsLayoutElementNode _boundsLayoutElementNode;
        private readonly BitmapTextNode _bitmapTextNodeAmount;
        private readonly ContainerNode _imageHolder;
        /// <summary>
        /// Set by AddSku and null until then.
        /// </summary>
        private ISkuIcon _skuIcon;
        private BundleSkuUnitModel _skuUnitModel;
        private readonly BitmapTextNode _slotocardTextBitmapTextNode;
        private readonly BitmapTextNode _slotocardStarsBitmapTextNode;

        public ChestSkuUnitView(BoundsLayoutElementNode boundsLayoutElementNode,
            ControlNode itemState, ContainerNode imageHolder)
        {
            _boundsLayoutElementNode = boundsLayoutElementNode;
            _bitmapTextNodeAmount = itemState.FindById<BitmapTextNode>("rewardAmountTxt");
            _slotocardTextBitmapTextNode =
                itemState.FindById<BitmapTextNode>("starAmountTxtLine1");
             _slotocardStarsBitmapTextNode =
                itemState.FindById<BitmapTextNode>("starAmountTxtLine2");
            _imageHolder = imageHolder;
        }

        public void SetData(BundleSkuUnitModel skuUnitModel, string skuDescriptionText)
        {
            _skuUnitModel = skuUnitModel;
            _skuIcon.SetModel(skuUnitModel);
            SetSlotoCardsTextIfNeed(skuDescriptionText);
        }

        /// <summary>
        /// The element is both hidden and flagged for its layout to ignore.
        /// </summary>
        public void RemoveElement()
        {
            _boundsLayoutElementNode.Hidden = true;
            _boundsLayoutElementNode.LayoutElement.Ignore = true;
        }

        public bool IsSupportText { get{ return true;} }

        public void AddSku(ISkuIcon skuIcon)
        {
            _skuIcon = skuIcon;
            _imageHolder.AddChild(skuIcon.Icon);
        }
        
        private void SetSlotoCardsTextIfNeed(string description)
        {
            const string idSlotoCardSku = @"43";

            // Only SKU id "43" with at least one '#' in its description uses the split lines; any
            // other SKU keeps whatever SetText wrote.
            if (_skuUnitModel.SkuId == idSlotoCardSku && description.Contains(StarGlyphSubstitute))
            {
                _bitmapTextNodeAmount.Hidden = true;
                // Example: "5 ##" puts "5 " on the first line and "##" on the second, with the
                // amount text hidden.
                _slotocardTextBitmapTextNode.ChangeText(description
                    .Replace(StarGlyphSubstitute.ToString(), string.Empty));
                string starAmount = new string(description.Where(symbol => symbol == StarGlyphSubstitute).ToArray());
                _slotocardStarsBitmapTextNode.ChangeText(starAmount);
            }
        }

        public void SetText(string description)
        {
            // Clears both special lines and shows the amount text so text from an earlier
            // special-SKU display does not stay beside or replace the plain amount.
            _slotocardTextBitmapTextNode.ChangeText(string.Empty);
            _slotocardStarsBitmapTextNode.ChangeText(string.Empty);
            _bitmapTextNodeAmount.Hidden = false;
            _bitmapTextNodeAmount.ChangeText(description);
        }
    }
}
