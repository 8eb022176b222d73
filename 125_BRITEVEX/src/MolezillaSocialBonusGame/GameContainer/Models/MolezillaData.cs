/*
 * Turns the JSON step payload of a social bonus into the view data for one Molezilla round. It
 * converts health deltas into from and to values, and pairs each player with the joined user who
 * has the same id. Players are ordered by slot, and the current player is picked from them.
 */
using System.Linq;
using BRITEVEX.SocialBonus.Controller;

namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models
{
    public class MolezillaData
    {
        public bool ShowTutorial;
        public int RoundId;
        public float MoleHpFrom;
        public float MoleHpTo;
        public int[] MoleMultipliers;
        public int[] MoleRunawayMultipliers;
        public int Level;
        public bool GameOver;
        public PlayerInfo[] Players;
        public bool EndLevel;
        public int MoleHpMax;
        public bool StartLevel;
        public MoleState MoleState;
        public PlayerInfo CurrentPlayer;
        public string Uid;

        public MolezillaData(ISocialBonusData data, string userId, bool showTutorial)
        {
            ShowTutorial = showTutorial;

            // Newtonsoft.Json fills MolezillaStepDto's public fields from the payload keys by
            // name.
            var stepDto = Newtonsoft.Json.JsonConvert.DeserializeObject<MolezillaStepDto>(data.StepData.Data);
            RoundId = stepDto.roundId;
            // moleHealth is the value after the step, and adding moleHealthDiff back gives the
            // value before it. For example, health 7 with diff 2 animates from 9 to 7.
            MoleHpFrom = stepDto.moleHealth + stepDto.moleHealthDiff;
            MoleHpTo = stepDto.moleHealth;
            MoleHpMax = stepDto.moleHealthMax;
            MoleMultipliers = stepDto.moleMultipliers;
            MoleRunawayMultipliers = stepDto.moleRunawayMultipliers;
            Level = stepDto.level;
            GameOver = stepDto.gameOver;
            EndLevel = stepDto.endLevel;
            StartLevel = stepDto.startLevel;
            // Each player gets the PlayingUsers entry with the same userId, or null when nothing
            // matches or the list itself is null.
            Players = stepDto.players.Select(dto =>
            {
                var playingUserDto = data.PlayingUsers?.FirstOrDefault(p => p.userId == dto.userId);
                return new PlayerInfo(dto, playingUserDto);
            }).OrderBy(p => p.SlotId).ToArray();
            // Falls back to the first player that has a non-null user id when the local user isn't
            // listed. First throws if no player has one.
            CurrentPlayer = Players.FirstOrDefault(p => p.UserId == userId) ?? Players.First(p => p.UserId != null);
            MoleState = stepDto.moleState;
            Uid = stepDto.uid;
        }
    }
}
