/*
 * Fills the reward SKU image storage once, with a map from SKU string to logo URL fetched from the
 * Clans module over the event bus. Execute returns true at once when the images are already saved.
 * Otherwise it fetches the map; if the stop token was cancelled it drops the result and returns
 * false, and if not it returns what SetSkuImages reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using SF.Common.Model;
using BRITEVEX.ClansTournaments.Common.Storage;
using BRITEVEX.ClansTournaments.Contracts;
using XLog;

namespace BRITEVEX.ClansTournaments.Common.Command.Rewards
{
  public class UpdateTournamentSkuImagesCommand : IUpdateTournamentSkuImagesCommand
  {
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof (UpdateTournamentSkuImagesCommand));
    private readonly ITournamentsRewardsSkuImagesStorageMutable _rewardsSkuImagesStorageMutable;
    private readonly IEventBusService _eventBusService;

    public UpdateTournamentSkuImagesCommand(
      ITournamentsRewardsSkuImagesStorageMutable rewardsSkuImagesStorageMutable,
      IEventBusService eventBusService)
    {
      this._rewardsSkuImagesStorageMutable = rewardsSkuImagesStorageMutable;
      this._eventBusService = eventBusService;
    }

    public async Task<bool> Execute(CancellationToken stopToken)
    {
      if (this._rewardsSkuImagesStorageMutable.IsSkuImagesAlreadySaved)
        return true;
      Dictionary<string, string> skuImages = await this.GetSkuImages(stopToken);
      return stopToken.IsCancellationRequested ? false : this._rewardsSkuImagesStorageMutable.SetSkuImages(skuImages);
    }

    private async Task<Dictionary<string, string>> GetSkuImages(CancellationToken stopToken)
    {
      try
      {
        // Any exception ends in the catch below and yields an empty map, which Execute still
        // passes to SetSkuImages. This includes a null reply, and two entries with the same SKU
        // string, which ToDictionary rejects.
        return (await this._eventBusService.PublishRequest<ClanSkuImagesDto>("BRITEVEX.Clans", "GetClansSkuImages", (IFastSerializable) UnitSerializable.Nothing, stopToken).Task).SkuImagesList.ToDictionary<SkuToUrlDto, string, string>((Func<SkuToUrlDto, string>) (dto => ((SkuId) dto.SkuId).ToStringSku()), (Func<SkuToUrlDto, string>) (dto => dto.LogoUrl));
      }
      catch (Exception ex)
      {
        UpdateTournamentSkuImagesCommand.Log.Error(string.Format("Can not GetClansSkuImages. Problem on Clan module side. Exception:{0}", (object) ex));
        return new Dictionary<string, string>();
      }
    }
  }
}
