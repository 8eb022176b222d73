/*
 * Wire formats of the profile service, with field names equal to the request and response keys.
 * PutProfileInfoDto carries only the entries being changed.
 */
using System.Collections.Generic;
using SF.Common.Dto;

namespace BRITEVEX.Profile.Common.Service.Dto
{
    public class ProfileInfoDto : IDto
    {
        public long userId;

        public string userName = string.Empty;
        public string avatarImageCustom = string.Empty;
    }

    public class PutProfileInfoDto: IDto
    {
        public string source;
        public Dictionary<string, string> entity;
    }

    public class UserProfileDto
    {
        public string userId;
        public string characterId;
    }
}
