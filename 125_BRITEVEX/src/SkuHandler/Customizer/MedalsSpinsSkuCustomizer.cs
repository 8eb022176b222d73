/*
 * Customizer for SKU "200013". It keeps the base icon behaviour with the state "default" and shows
 * the medal spin Amount from the model's SkuDataMedalSpinsModel data as its text.
 */
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.View;
using BRITEVEX.SkuHandler.Customizer.Text;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class MedalsSpinsSkuCustomizer : SimpleSkuCustomizer
    {
        public override string SupportedSku => "200013";
        protected override string SkuStateName => "default";

        public override void CustomizeText(SkuModel skuModel, ISkuOwner rewardView)
        {
          rewardView.SetText(skuModel.GetData<SkuDataMedalSpinsModel>().Amount.ToString());
        }
    }
}
