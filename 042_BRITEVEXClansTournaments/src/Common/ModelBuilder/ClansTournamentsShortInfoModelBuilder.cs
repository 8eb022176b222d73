/*
 * Turns short-info DTOs into models, skipping each DTO that fails validation so that one bad entry
 * does not drop the rest. A null input array gives an empty array. Each end time is made absolute
 * by adding the DTO's remaining milliseconds to the current UTC time in Unix milliseconds, so the
 * results depend on when Build runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utils;
using Monosyne.Ext;
using SF.Common.Time;
using BRITEVEX.ClansTournaments.Common.Dto;
using BRITEVEX.ClansTournaments.Common.Model;
using XLog;

namespace BRITEVEX.ClansTournaments.Common.ModelBuilder
{
  public class ClansTournamentsShortInfoModelBuilder : IClansTournamentsShortInfoModelBuilder
  {
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof (ClansTournamentsShortInfoModelBuilder));
    private readonly IDateTimeService _dateTimeService;

    public ClansTournamentsShortInfoModelBuilder(IDateTimeService dateTimeService)
    {
      this._dateTimeService = dateTimeService;
    }

    public ClansTournamentsShortInfoModel[] Build(ClansTournamentsShortInfoDto[] infoDtos)
    {
      if (infoDtos == null)
      {
        ClansTournamentsShortInfoModelBuilder.Log.Error("Can not build ClansTournamentsShortInfoModel because infoDtos == null", (Exception) null);
        return Array<ClansTournamentsShortInfoModel>.Empty;
      }
      List<ClansTournamentsShortInfoModel> tournamentsShortInfoModelList = new List<ClansTournamentsShortInfoModel>(infoDtos.Length);
      foreach (ClansTournamentsShortInfoDto infoDto in infoDtos)
      {
        if (this.IsDtoValid(infoDto))
        {
          // For example, a current time of 1,700,000,000,000 ms and tournamentEndsInMillis of
          // 3,600,000 give an endTime of 1,700,003,600,000, one hour later.
          long endTime = this._dateTimeService.UtcNow().ToUnixTimeTotalMilliseconds() + infoDto.tournamentEndsInMillis;
          ClansTournamentsShortInfoModel tournamentsShortInfoModel = new ClansTournamentsShortInfoModel(infoDto.tournamentId, endTime, infoDto.assetId, infoDto.rank);
          tournamentsShortInfoModelList.Add(tournamentsShortInfoModel);
        }
      }
      return tournamentsShortInfoModelList.ToArray();
    }

    /// <summary>
    /// Rejects a null DTO, an empty tournamentId, an empty assetId and a rank of 0; any other rank
    /// passes, negative values included.
    /// </summary>
    private bool IsDtoValid(ClansTournamentsShortInfoDto dto)
    {
      if (dto == null)
      {
        ClansTournamentsShortInfoModelBuilder.Log.Error("ClansTournamentsShortInfoDto == null", (Exception) null);
        return false;
      }
      if (string.IsNullOrEmpty(dto.tournamentId))
      {
        ClansTournamentsShortInfoModelBuilder.Log.Error("ClansTournamentsShortInfoDto.tournamentId IsNullOrEmpty", (Exception) null);
        return false;
      }
      if (string.IsNullOrEmpty(dto.assetId))
      {
        ClansTournamentsShortInfoModelBuilder.Log.Error("ClansTournamentsShortInfoDto.assetId IsNullOrEmpty", (Exception) null);
        return false;
      }
      if (dto.rank != 0)
        return true;
      ClansTournamentsShortInfoModelBuilder.Log.Error("ClansTournamentsShortInfoDto.rank is 0", (Exception) null);
      return false;
    }
  }
}
