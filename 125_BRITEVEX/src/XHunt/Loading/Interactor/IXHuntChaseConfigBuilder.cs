/*
 * Builds one chase config by combining a chase dto with string-keyed bundle models, the list of
 * user bonuses and the client info dto, synchronously.
 */
using System.Collections.Generic;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Service.Dto;

namespace BRITEVEX.XHunt.Loading.Interactor
{
    public interface IXHuntChaseConfigBuilder
    {
        XHuntChaseConfig Build(XHuntChaseDto dto,
            Dictionary<string, BundleModel> bundles,
            List<UserBonus> bonuses,
            XHuntClientInfoDto clientInfoDto);
    }
}
