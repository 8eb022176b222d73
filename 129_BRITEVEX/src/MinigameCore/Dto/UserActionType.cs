namespace BRITEVEX.MinigameCore.Dto
{
    public enum UserActionType
    {
        /// <summary>
        /// None is -1, so Play is 0 and Interact is 1.
        /// </summary>
        None = -1,
		Play,
		Interact
    }
}
