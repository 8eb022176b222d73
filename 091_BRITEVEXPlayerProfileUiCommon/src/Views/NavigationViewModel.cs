namespace BRITEVEX.PlayerProfile.UiCommon.Views
{
    public class NavigationViewModel
    {
        /// <summary>
        /// Empty is one shared instance, so setting IsSelected on it affects every place that uses
        /// Empty.
        /// </summary>
        public static NavigationViewModel Empty = new NavigationViewModel();
        
        public bool IsSelected;
    }
}
