/*
 * Pairs each clan member with its chest state and returns the view models ordered by chest points,
 * highest first.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Clans.API.Chests.Model.State;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Interfaces.Model;

namespace BRITEVEX.Clans.Arena.Model
{
    public class ClanUserViewModelBuilder : IClanUserViewModelBuilder
    {
        public ClanUserViewModel[] Build(ClanUserModel[] clanUserModels, ClanChestsUserStateModel[] clanChestsUserStateModels,
            ClanUserRole viewerRole)
        {
            var viewModels = new List<ClanUserViewModel>(clanUserModels.Length);
            foreach (var userModel in clanUserModels)
            {
                // The numeric UserId is compared as a string to the member Id; members without a
                // match get ClanChestsUserStateModel.Empty.
                var score = clanChestsUserStateModels.FirstOrDefault(u => u.UserId.ToString() == userModel.Id);

                var viewModel = new ClanUserViewModel(userModel, score ?? ClanChestsUserStateModel.Empty, viewerRole);
                viewModels.Add(viewModel);
            }

            // OrderByDescending is stable, so members with equal points keep their input order.
            return viewModels.OrderByDescending(m => m.ClanChestsUserStateModel.Points).ToArray();
        }
    }
}
