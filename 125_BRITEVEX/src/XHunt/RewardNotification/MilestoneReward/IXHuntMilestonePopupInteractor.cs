/*
 * GetImages takes pairs of bundle SKU unit and string plus a hunt id, and asynchronously returns
 * an array of scene nodes; the token is optional.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Bundles.API.Model;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.RewardNotification.MilestoneReward
{
public interface IXHuntMilestonePopupInteractor
{
Task<AbstractNode[]> GetImages(Tuple<BundleSkuUnitModel, string>[] pairs, string huntId, CancellationToken token = default(CancellationToken));
}
}
