/*
 * Two contracts for the triggers screen: one exposes a background sprite and loads trigger configs
 * and then their dynamic assets, and the other is a cancellable loader that reports success.
 */
using Monosyne.Sprite;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Triggers.View.Data;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Triggers.Interactor
{
internal interface IXHuntTriggersInteractor
{
SpriteFrameSheet TriggersBackgroundAssetUrl { get; }

Task<IReadOnlyList<XHuntChaseTriggerConfig>> LoadData(CancellationToken cancellationToken);

/// <summary>
/// Takes a trigger config list of the same type that LoadData returns, so the two calls chain.
/// </summary>
Task<bool> LoadDynamicAssets(IReadOnlyList<XHuntChaseTriggerConfig> triggers, CancellationToken cancellationToken);
}

public interface IXHuntTriggersLoadingInteractor
{
Task<bool> Load(CancellationToken token);
}
}
