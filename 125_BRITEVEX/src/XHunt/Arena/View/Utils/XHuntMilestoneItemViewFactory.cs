/*
 * Builds one XHuntMilestoneItemView for a single prize of a milestone. It first picks the prize's
 * SKU unit and then looks up that SKU's icon in data.IconsData. Both steps log an error and return
 * null on failure. Otherwise it creates the view and sets its icon, reward, plus animation and
 * background by prize type.
 */
using System;
using System.Linq;
using ContentSystem;
using JetBrains.Annotations;
using Monosyne;
using SF.Common.View;
using BRITEVEX.XHunt.Arena.View.Data;
using BRITEVEX.XHunt.Common.Model;
using XLog;

namespace BRITEVEX.XHunt.Arena.View.Utils
{
    [UsedImplicitly]
    public class XHuntMilestoneItemViewFactory : IXHuntMilestoneItemViewFactory
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("XHuntMilestoneItemViewFactory");

        private readonly IUIFactory _uiFactory;
        

        public XHuntMilestoneItemViewFactory(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        
        public XHuntMilestoneItemView Create(TrailMilestoneViewData data, XHuntChaseMilestonePrizeConfig prize)
        {
            Bundles.API.Model.BundleSkuUnitModel skuModel;
            // A filtered SKU unit is preferred, falling back to the first of all units. First
            // throws when AllSkuUnits is empty, and the catch turns that into a logged error and a
            // null result.
            try
            {
                skuModel = prize.Bundle.FilteredSkuUnits.FirstOrDefault() ??
                                            prize.Bundle.AllSkuUnits.First();
            }
            catch(Exception e)
            {
                Log.Error(e.Message);
                return null;
            }

            // Each level of the icon map is checked in turn (map, prize entry, inner map, SKU key)
            // so the indexer on the next line cannot fail.
            if(data.IconsData == null || !data.IconsData.ContainsKey(prize) || data.IconsData[prize]?.Data == null ||
               !data.IconsData[prize].Data.ContainsKey(skuModel))
            {
                Log.Error("incorrect IconsData");
                return null;
            }

            var icon = data.IconsData[prize].Data[skuModel];
            
            var viewInstance = _uiFactory.CreateAndInitialize<XHuntMilestoneItemView>();

            // Paid prizes turn on the plus animation and get the paid background. Every other type
            // gets the free background.
            var milestonePaidType = prize.Type == XHuntChaseMilestoneType.Paid;
            
            viewInstance.SetIconData(icon, milestonePaidType);
            viewInstance.SetReward(prize);

            viewInstance.SetPlusAnimation(milestonePaidType);
            var milestoneBg = prize.Type == XHuntChaseMilestoneType.Paid
                ? data.MilestonePaidIcon
                : data.MilestoneFreeIcon;

            viewInstance.SetMilestoneBg(milestoneBg);

            return viewInstance;
        }
    }
}
