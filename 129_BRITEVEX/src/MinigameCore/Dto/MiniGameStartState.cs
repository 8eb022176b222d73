namespace BRITEVEX.MinigameCore.Dto
{
	public enum MiniGameStartState
	{
		/// <summary>
		/// None means there is neither a start nor a restore.
		/// </summary>
		None,
		Start,
		Restore,
		StartPlaying = Start,
		RestorePlaying = Restore,
		// The names 125's bonus games give the same states.
		New = Start,
		BonusGamePickAvailable = Start,
		Resume = Restore,
		RestoreState = Restore,
		// The names the pick, wheel and popup bonus games give them: a first start, and a game the server has
		// rounds of already.
		Preview = Start,
		NoInteraction = Start,
		NormalInGame = Start,
		UserChoice = Start,
		Proceed = Start,
		NOT_INITIALIZED = Start,
		GameReady = Start,
		GameStart = Start,
		NewState = Start,
		Intro = Start,
		Started = Start,
		GAME_IN_PROGRESS = Restore,
		GameInProgress = Restore,
		GameReturning = Restore,
		LoadedState = Restore,
		Restored = Restore,
		Continue = Restore,
		// The names the match-three, royal flip, grizzly wheel, free-spins wheel, multiplier wheels and quiz bonus
		// games give them.
		MinigameShouldStart = Start,
		NewUi = Start,
		Prepare = Start,
		FirstRun = Start,
		Normal = Start,
		Open = Start,
		MinigameShouldContinue = Restore,
		ContinueUi = Restore,
		Recovery = Restore,
		// The names the tile, dice and popup bonus games give them: a first start (with its starter pick), and a
		// game with picks made already.
		CustomData = Start,
		WithStarterPick = Start,
		WithoutStarterPick = Restore,
		Complete = Restore,
		// The names the tower bonus gives a first round and a saved one, and the wheel bonus a game past its
		// choice round.
		StartGame = Start,
		Finish = Restore,
		PlayFromSavedState = Restore,
		FirstTime = Start,
		WaitingForClick = Start,
		// The name the pick-items bonus gives a first round.
		Regular = Start,
		// The name the mission wheel gives its first start.
		BonusPopup = Start,
		// The name the cash-or-smash bonus gives a game with no picks yet.
		AutoContinue = Start,
		// The name the Lucy casino map wheel gives its first start.
		Active = Start,
		// The one-click mini-games' names for their start.
		Success = Start,
		Default = Start,
		Ready = Start,
		PickMandatory1 = Start,
		// The names the mole and team social bonuses give a first round.
		First = Start,
		Enter = Start,
		// The name the boss social bonus gives every step it starts from.
		Progress = Start,
		// The name 125/BoosterBonusEpisodes2 gives a game the server has rounds of already.
		Resuming = Restore,
	}
}
