/*
 * Builds participant clan models from clan simple info and marks which one is the own clan. A null
 * or empty DTO array, or an empty ownClanId, gives an empty array with an error logged. Otherwise
 * each DTO yields one model in the same order. The last constructor argument is true when the
 * DTO's ClanId equals ownClanId by ordinal comparison, so ownClanId c1 with DTOs c1 and c2 gives
 * true, false.
 */
using System.Collections.Generic;
using Linq.Extras;
using BRITEVEX.ClansTournaments.Common.Model;
using BRITEVEX.ClansTournaments.Contracts;
using XLog;

namespace BRITEVEX.ClansTournaments.Common.ModelBuilder
{
  public class TournamentParticipantClanInfoModelBuilder : ITournamentParticipantClanInfoModelBuilder
  {
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof (TournamentParticipantClanInfoModelBuilder));

    public TournamentParticipantClanInfoModel[] BuildModels(ClanSimpleInfoDto[] dtos, string ownClanId)
    {
      if (dtos.IsNullOrEmpty<ClanSimpleInfoDto>())
      {
        TournamentParticipantClanInfoModelBuilder.Log.Error("Can not build TournamentParticipantClanInfoModel[], dtos.IsNullOrEmpty");
        return new TournamentParticipantClanInfoModel[0];
      }
      if (string.IsNullOrEmpty(ownClanId))
      {
        TournamentParticipantClanInfoModelBuilder.Log.Error("Can not build TournamentParticipantClanInfoModel[], string.IsNullOrEmpty(ownClanId)");
        return new TournamentParticipantClanInfoModel[0];
      }
      List<TournamentParticipantClanInfoModel> participantClanInfoModelList = new List<TournamentParticipantClanInfoModel>(dtos.Length);
      foreach (ClanSimpleInfoDto dto in dtos)
      {
        TournamentParticipantClanInfoModel participantClanInfoModel = new TournamentParticipantClanInfoModel(dto.ClanId, dto.ClanName, dto.ClanInfoLogo.SmallLogoUrl, dto.ClanId == ownClanId);
        participantClanInfoModelList.Add(participantClanInfoModel);
      }
      return participantClanInfoModelList.ToArray();
    }
  }
}
