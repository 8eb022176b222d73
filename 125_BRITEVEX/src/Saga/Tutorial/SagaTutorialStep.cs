/*
 * Constants for the saga tutorial: onboarding type names, step numbers 1 to 8, step ids that share
 * the "saga_tutorial." prefix, and two arrays that group those ids by screen.
 */
namespace BRITEVEX.Saga.Tutorial
{
	public static class SagaTutorialStep
	{
		public const string SagaIslandsOnlyGateTutorialType = "saga-islands-onboarding-gate";
		public const string SagaIslandsOnlyChestTutorialType = "saga-islands-onboarding-chest";
		public const string SagaIslandsOnlyTutorialType = "saga-islands-only-flow-onboarding";

		/// <summary>
		/// These are plain numbers; nothing in this class links them to the step id strings below.
		/// </summary>
		public const int SagaIslandsOnly1Step = 1;
		public const int SagaIslandsOnly2Step = 2;
		public const int SagaIslandsOnly3Step = 3;
		public const int SagaIslandsOnly4Step = 4;
		public const int SagaIslandsOnly5Step = 5;
		public const int SagaIslandsOnly6Step = 6;
		public const int SagaIslandsOnly7Step = 7;
		public const int SagaIslandsOnly8Step = 8;


		public const string EnterMachine = "saga_tutorial.enter_machine";
		public const string StarsCollected = "saga_tutorial.stars_collected";
		public const string BackToMap = "saga_tutorial.back_to_map";
		public const string Gate = "saga_tutorial.gate";
		public const string PrizeChest = "saga_tutorial.prize_chest";
		public const string Exit = "saga_tutorial.exit";
		public const string BranchMachine = "saga_tutorial.branch_machine";
		public const string Welcome = "saga_tutorial.welcome";
		public const string EnterIsland = "saga_tutorial.enter_island";
		public const string IslandStars = "saga_tutorial.island_stars";
		public const string BranchIslands = "saga_tutorial.branch_islands";
		public const string NewIsland = "saga_tutorial.new_island";
		public const string EventIsland = "saga_tutorial.event_island";


		/// <summary>
		/// The island list feeds CheckAndLoadIslandTutorial and the world list feeds
		/// CheckAndLoadWorldTutorial, and each list is sent in this order as the Steps of the
		/// availability request. Each of the 13 ids appears in exactly one list, 7 island and 6
		/// world, so a new id must be added to one of them to be checked at all.
		/// </summary>
		public static string[] IslandStepsPriority = { EnterMachine, StarsCollected, BranchMachine, Gate, PrizeChest, Exit, BackToMap };
		public static string[] WorldStepsPriority = { Welcome, EnterIsland, IslandStars, BranchIslands, NewIsland, EventIsland };
	}
}
