namespace BRITEVEX.LevelRushRally.TopPanelIndication.Storage
{
    /// <summary>
    /// LevelRushRally top panel indication storage.
    /// </summary>
    public class LevelRushRallyTopPanelIndicationStorage : ILevelRushRallyTopPanelIndicationStorage
    {
        /// <summary>
        /// Store animation showed flag.
        /// </summary>
        private bool _showAnimation;

        /// <summary>
        /// Flag animation showed.
        /// </summary>
        public bool AnimationShowed
        {
            get
            {
                return _showAnimation;
            }
        }

        /// <summary>
        /// Set animation showed flag.
        /// </summary>
        /// <param name="showed">Animation showed flag.</param>
        public void SetAnimationShowed(bool showed)
        {
            // Only a flag stored in memory; it starts false for each new instance.
            this._showAnimation = showed;
        }
    }
}
