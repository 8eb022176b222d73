/*
 * Plain level on the map: it reports LevelType Simple and passes itself to the item view when the
 * base class displays it.
 */
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.MapPopup.Contract;

namespace BRITEVEX.LevelMap.MapPopup.ViewModel
{
    public class LevelMapLevelItemViewModel : LevelMapItemViewModelBase
    {
        public LevelMapLevelItemViewModel(int level, string status, float location) 
            : base(level, status, location)
        {
        }

        public override LevelMapLevelType LevelType => LevelMapLevelType.Simple;

        protected override void SetDataTo(ILevelMapItem item)
        {
            item.SetData(this);
        }
    }
}
