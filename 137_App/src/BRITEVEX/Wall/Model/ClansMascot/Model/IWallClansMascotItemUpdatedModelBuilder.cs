// Builds the post that a member upgraded an item of the clan's mascot.
using System.Collections.Generic;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model.Dto;

namespace BRITEVEX.Wall.Model.ClansMascot.Model
{
    public interface IWallClansMascotItemUpdatedModelBuilder
    {
        IWallMessageModel Build(Dictionary<string, WallUserModel> usersInfo, GettingWallMessageDto messageDto,
            WallMessageAssetsModel assetsModel, string itemName);
    }
}
