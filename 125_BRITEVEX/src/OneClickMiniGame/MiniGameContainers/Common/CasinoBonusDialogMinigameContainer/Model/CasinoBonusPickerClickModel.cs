/*
 * Carries the result of one picker click: the base click state plus text, wedge and sku ids, all
 * fixed at construction.
 */
using BRITEVEX.MinigameCore.Dto;

namespace OneClickMiniGame.MiniGameContainers.Common.CasinoBonusDialogMinigameContainer.Model
{
    public class CasinoBonusPickerClickModel : MiniGameClickModel
    {
        public readonly int TextId;
        public readonly int SkuId;
        public readonly int WedgeId;

        /// <summary>
        /// Argument order is text id, wedge id, sku id, so positional callers must match that
        /// order.
        /// </summary>
        public CasinoBonusPickerClickModel(MiniGameClickState state, int textId, int wedgeId, int skuId) : base(state)
        {
            SkuId = skuId;
            WedgeId = wedgeId;
            TextId = textId;
        }
    }
}
