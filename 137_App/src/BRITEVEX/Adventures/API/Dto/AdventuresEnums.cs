// Written from the program's callers (125/Adventures): the adventure's step types, step states and statuses, mission
// statuses, reward SKUs and reward classes. Names that the callers use for one thing share a value (the server's
// "machine" step is the model's Machine, the map's Game station; a paystation step is the map's Pay station, ...); the
// numbers are guessed but for JackpotWheel, which RewardModel.IsJackpotWheelReward reads as 200017.
using System;

namespace BRITEVEX.Adventures.API.Dto
{
    public enum AdventuresStepType
    {
        Unknown = 0,
        Machine = 1, machine = Machine, Game = Machine, MachineWin = Machine,
        Payment = 2, premiumSale = Payment, Pay = Payment, PayStation = Payment, MoneyPayment = Payment,
        starterPack = 3, VipPayment = starterPack,
        GatsbyPackage = 4, Prize = GatsbyPackage, Chest = GatsbyPackage, BonusReward = GatsbyPackage,
        PaystationMiniGameStation = 5, MiniGame = PaystationMiniGameStation, ArcadeMachine = PaystationMiniGameStation,
        PaystationCjStation = 6, Jackpot = PaystationCjStation,
    }

    public enum AdventuresStepState
    {
        WillBePassed = 0, Locked = WillBePassed,
        Active = 1, Current = Active, CurrenUnlock = Active, Unlocked = Active,
        HasPassed = 2, Completed = HasPassed,
        Opening = 3,
        Opened = 4,
    }

    /// <summary>Current: the step waits to be proceeded; InProgress: it was proceeded and its goals run.</summary>
    public enum AdventuresStepStatus
    {
        InProgress = 0,
        Current = 1,
        Completed = 2,
    }

    public enum MissionStatus
    {
        Active = 0,
        Completed = 1,
        Hidden = 2,
    }

    public enum AdventuresRewardSkuIdType : long
    {
        Unknown = 0,
        Coins = 200001, CoinsReward = Coins,
        SlotoCards = 200002, Slotocards = SlotoCards, CardsReward = SlotoCards, MiniSlotMachineCard = SlotoCards, SpecialPrizeCardAsterisks = SlotoCards,
        SlotoCardsExtended = 200003, SpecialPrizeCardCoins = SlotoCardsExtended,
        ActivityPointsSlotoCardsMiniGame = 200004,
        StarDice = 200005, FirstPackCoinsBooster = StarDice,
        LevelBoom = 200006, BigBingoCupBooster = LevelBoom,
        MegaBonanza = 200007, MegaBonanzy = MegaBonanza, PowerUpBooster = MegaBonanza,
        LuckyBoosterRari = 200008,
        MultiplyXpRari = 200009,
        MultiplyXp = 200010,
        PromotionChoice = 200011, ChooseYourPromo = PromotionChoice, CYP = PromotionChoice,
        MiniGame = 200012, Minigame = MiniGame,
        SicBo = 200013, SicBoTicketFree = SicBo,
        CommunalEvents = 200014,
        JackpotWheel = 200017, JackpotRoulette = JackpotWheel, JackpotWheelChips = JackpotWheel,
    }

    [Flags]
    public enum RewardClassSet
    {
        None = 0,
        Coins = 1,
        Booster = 2,
        Cards = 4, SlotoCards = Cards, CardSet = Cards,
        CommunalEvents = 8,
        MiniGame = 16,
        SicBo = 32,
        JackpotRoulette = 64, CommunalJackpotFree = JackpotRoulette,
        GuestPhotoCard = 128,
        RewardGoldCard = 256,
    }
}
