using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Tournamania.API.Model;

namespace BRITEVEX.Tournamania.API.Contest.Dto
{
    /// <summary>
    /// A contest's state for a machine: its players and prize pool, its time, the player, the players around the player
    /// (next users) and the best (high scores). IContestApi's answer; the field names are ours (not in the tree).
    /// </summary>
    public class ContestInfoResponseLite
    {
        public int totalPlayers;
        public double prize;
        public int prizesCount;
        public long secondsLeft;
        public long durationSeconds;
        public ContestUserDto me;
        public ContestUserDto[] nextUsers;
        public ContestUserDto[] highScores;

        /// <summary>The contest as the machine's tournament panel shows it.</summary>
        public ContestInfoModel ToModel() => new ContestInfoModel
        {
            TotalPlayers = totalPlayers,
            Prize = prize,
            PrizesCount = prizesCount,
            LeftToEnd = TimeSpan.FromSeconds(secondsLeft),
            Duration = TimeSpan.FromSeconds(durationSeconds),
            Me = (me ?? new ContestUserDto()).ToModel(true),
            Players = (nextUsers ?? new ContestUserDto[0]).Select(u => u.ToModel(u.snId == me?.snId)).ToArray(),
            Top3 = (highScores ?? new ContestUserDto[0]).Select(u => u.ToModel(u.snId == me?.snId)).ToArray(),
            PrizeDistribution = new List<ContestDistributionModel>(),
            Games = new GameIconViewModel[0]
        };
    }

    /// <summary>A player in a contest (a rank of 0: not ranked yet).</summary>
    public class ContestUserDto
    {
        public string snId;
        public string name;
        public int rank;
        public long score;
        public double prize;

        public ContestUserInfoModel ToModel(bool isMe) => new ContestUserInfoModel
        {
            SnId = snId, Name = name, Rank = rank, HasRank = rank > 0, Score = score, Prize = prize, IsMe = isMe
        };
    }
}
