/*
 * Contract for changing an existing XHuntChaseState: UpdatePrizes returns void, so any prize
 * changes from the DTO and bonus list land on the passed model.
 */
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Service.Dto;
using System.Collections.Generic;

namespace BRITEVEX.XHunt.Loading.Interactor
{
public interface IXHuntChaseStateMutator
{
void UpdatePrizes(XHuntChaseState model, XHuntChaseDto dto, List<UserBonus> bonuses);
}
}
