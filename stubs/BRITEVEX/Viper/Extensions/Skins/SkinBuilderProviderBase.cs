// Stand-in for the framework's skin choice (BRITEVEX.Viper.Extensions.Skins.SkinBuilderProviderBase): the skin builder
// of the id asked for, else the "Default" one, else the provider's default.
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Viper.Extensions.Skins
{
    public abstract class SkinBuilderProviderBase
    {
        private const string DefaultSkinId = "Default";

        private readonly IReadOnlyList<ISkinBuilder> _skins;

        /// <summary>The skins by id, in the order they were given (a later skin of an id takes its place).</summary>
        protected readonly Dictionary<string, ISkinBuilder> _buildersMap = new Dictionary<string, ISkinBuilder>();

        protected SkinBuilderProviderBase(IEnumerable<ISkinBuilder> skins)
        {
            _skins = skins.ToList();
            foreach (var skin in _skins)
                _buildersMap[skin.SkinId] = skin;
        }

        /// <summary>The builder given for a skin id none of the skins has (when none is named "Default").</summary>
        protected virtual ISkinBuilder DefaultSkinBuilder => null;

        public ISkinBuilder GetSkinBuilder(string skinId) =>
            _skins.FirstOrDefault(s => s.SkinId == skinId) ?? _skins.FirstOrDefault(s => s.SkinId == DefaultSkinId) ?? DefaultSkinBuilder;
    }
}
