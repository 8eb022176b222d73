/*
 * Wraps a fixed array of clan logos and looks one up by id, with a shared Empty instance for the
 * no-data case.
 */
using System;
using System.Linq;
using Core.Utils;
using BRITEVEX.Clans.API.Model;

namespace BRITEVEX.Clans.Arena.Model
{
    public class ClansLogoModel
    {
        private readonly ClanLogo[] _logos;
        public static readonly ClansLogoModel Empty = new ClansLogoModel(Array<ClanLogo>.Empty);

        public ClansLogoModel(ClanLogo[] logos)
        {
            _logos = logos;
        }

        public ClanLogo[] GetLogoList => _logos;

        public ClanLogo GetLogo(string logoId)
        {
            // The first match wins for a repeated id; an unknown id returns ClanLogo.Empty, never
            // null.
            return _logos.FirstOrDefault(item => item.Id == logoId) ?? ClanLogo.Empty;
        }
    }
}
