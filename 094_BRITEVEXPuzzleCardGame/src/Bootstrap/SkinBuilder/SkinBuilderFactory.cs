/*
 * Chooses a skin builder by looking up the context's GameType in a fixed map.
 */
namespace BRITEVEX.PuzzleCardGame.Bootstrap.SkinBuilder
{
	using System;
	using Autofac;
	using Game.Common.View;
	using System.Collections.Generic;
	using API;

    public class SkinBuilderFactory : ISkinBuilderFactory
    {
	    /// <summary>
	    /// Filled once in the constructor with three builders, each shared across every lookup. The
	    /// default comparer is case-sensitive, so "ShinyTVHero" would not match the "ShinyTvHero"
	    /// key.
	    /// </summary>
	    private readonly Dictionary<string, ISkinBuilder> _buildersMap = new Dictionary<string, ISkinBuilder>();
    
        public SkinBuilderFactory()
	    {
		    _buildersMap.Add("ShinySlotoCityHero", new ShinySlotoCitySkinBuilder());
            _buildersMap.Add("ShinyTvHero", new ShinyTVSkinBuilder());
            _buildersMap.Add("ShinyCelebrationsHero", new ShinyCelebrationsSkinBuilder());
	    }
    
		public ISkinBuilder GetSkinBuilder(IPuzzleGameContext puzzleGameContext)
		{
			// An unknown type throws ArgumentException naming that type. A null GameType makes
			// ContainsKey throw ArgumentNullException.
			if (_buildersMap.ContainsKey(puzzleGameContext.GameType))
			{
				return _buildersMap[puzzleGameContext.GameType];
			}
			throw new ArgumentException("Not found skin builder for " + puzzleGameContext.GameType);
		}
    }
}
