/*
 * Compact clan summary; WithError leaves every string null and members empty, which the validator
 * still accepts as consistent.
 */
using System;
using Core.Utils;

namespace BRITEVEX.Clans.Arena.Model.Dto
{
    public class CompactClanDto
    {
        public static readonly CompactClanDto WithError = new CompactClanDto();
        public string clanId;
        public string name;
        public string avatarId;
        public ClanUserDto[] members = Core.Utils.Array<ClanUserDto>.Empty;
    }
}
