namespace BRITEVEX.MinigameCore.Dto
{
    public enum UserActionType
    {
        /// <summary>
        /// None is -1, so Play is 0 and Interact is 1.
        /// </summary>
        None = -1,
		Play,
		Interact,
		Exit,
		// The names 125's bonus games give the same actions: a pick sent to the server, and a tap on a widget of
		// the game's own (an info button) that the server is not told of.
		Choose = Play,
		NotSet = Play,
		Info = Interact,
		AdditionalWidget = Interact,
		// The names the pick, wheel and popup bonus games give them: their button or pick, and their info and
		// help buttons.
		Button = Play,
		Canceled = Play,
		Click = Play,
		Default = Play,
		INVALID = Play,
		Input = Play,
		Normal = Play,
		Option1 = Play,
		Positive = Play,
		Spin = Play,
		UserInput = Play,
		Infobutton = Interact,
		InfoDialog = Interact,
		MoreBtnTap = Interact,
		MoreInfo = Interact,
		Navigation = Interact,
		ClickWithMotion = Interact,
		// The sell-commission bonus's own click, which goes to the server.
		MouseClick = Play,
		// The names the match-three, royal flip, multiplier wheels and quiz bonus games give a pick or tap, and
		// the multiplier wheels' info button.
		ButtonClicked = Play,
		Touch = Play,
		Press = Play,
		InfoButton = Interact,
		// The names the tile and dice bonus games give their pick and their info button.
		Perform = Play,
		SelectionClick = Play,
		AdditionalInfoClick = Interact,
		ShowInfo = Interact,
		ANIMATION_ACTION = Interact,
		Action = Interact,
		SelectItem = Interact,
		Shortcut = Interact,
		// The names the wheel and tower bonus games give their picks and their help, close and sound buttons.
		SkipUser = Play,
		Selected = Play,
		ShowAds = Interact,
		Touched = Interact,
		Hobby = Interact,
		OnClick = Play,
		// Machine 503's jackpot bonus: its pick (in the game's limits).
		InLimits = Play,
		// The mission wheel's spin.
		Continue = Play
    }
}
