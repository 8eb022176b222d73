/*
 * Holds the width of each level type, which the popup builder uses to space item centres along the
 * scroll.
 */
using System.Collections.Generic;
using BRITEVEX.LevelMap.Api.Model;

namespace BRITEVEX.LevelMap.MapPopup.Builder
{
    public class LevelMapScrollItemsWidthHolder
    {
	    private readonly Dictionary<LevelMapLevelType, int> _widthMap;

	    public LevelMapScrollItemsWidthHolder()
	    {
		    _widthMap = new Dictionary<LevelMapLevelType, int>();
	    }
		
	    public void AddWidthByType(LevelMapLevelType levelType, int width)
	    {
		    // Dictionary.Add throws ArgumentException if the same type is registered twice.
		    _widthMap.Add(levelType, width);
	    }

	    public int GetWidthByType(LevelMapLevelType levelType)
	    {
		    // An unregistered type gets width 0, so it adds no spacing.
		    return _widthMap.TryGetValue(levelType, out var value) ? value : 0;
	    }
    }
}
