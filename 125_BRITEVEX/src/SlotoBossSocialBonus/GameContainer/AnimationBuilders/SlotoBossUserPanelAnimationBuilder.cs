/*
 * Turns a SlotoBossData snapshot into animation commands for the per-seat user panel: each seat's
 * avatar and character set, and the status label above it. Init sets up avatars for the given
 * players. UpdateStatus picks each seat's label state by round type: trade round, then
 * offer-choosing round, otherwise pick round. UpdateWaitingStatus only moves eligible seats to the
 * waiting label. Both update methods queue their per-player changes inside one parallel group, so
 * all seats change together. Object and state names are built inline from literals that match the
 * nested Objects and States constants.
 */
using System.Linq;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.SlotoBossSocialBonus.GameContainer.Models;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.AnimationBuilders
{
    public class SlotoBossUserPanelAnimationBuilder
    {
        /// <summary>
        /// Only seats that pass IsPlayerWaitingStatus get a state change here; every other seat
        /// keeps whatever label it already had.
        /// </summary>
        public void UpdateWaitingStatus(SlotoBossData data, IAnimationBuilder builder)
        {
            builder.Group.Parallel(() =>
            {
                data.Players.Each(player => UpdateWaitingPlayerStatus(player, data, builder));
            });
        }

        public void UpdateStatus(SlotoBossData data, IAnimationBuilder builder)
        {
            // The decisions sound is queued once, before the parallel group, when at least one
            // player has made a decision, whatever the round type.
            if (data.Players.Any((SlotoBossPlayer p) => p.HasMadeDecision))
            {
                builder.Sound.PlaySound("players_decisions_popup", false);
            }

            builder.Group.Parallel(() =>
            {
                data.Players.Each(player => UpdatePlayerStatus(player, data, builder));
            });
        }

        public void Init(SlotoBossPlayer[] players, SlotoBossPlayer currentPlayer, IAnimationBuilder builder)
        {
            // A null currentPlayer leaves every avatar in "empty". Otherwise the seat whose UserId
            // matches gets "active".
            players.Each(p => SetRealUserAvatar(builder, p, currentPlayer != null && p.UserId == currentPlayer.UserId));
        }

        private static void UpdatePlayerStatus(SlotoBossPlayer player, SlotoBossData data, IAnimationBuilder builder)
        {
            var stateTextField = $"take_it_leave_it_txt_{player.SlotId}";
            // The trade-round check comes first, so when both round flags are set the trade-round
            // rules win over the offer rules.
            if (data.IsTradeRound)
            {
                HandleLastLevelState(stateTextField, player, builder);
            }
            else if (data.IsChoosingOfferRound)
            {
                HandleOfferLevelState(stateTextField, player, builder);
            }
            else
            {
                HandlePickLevelState(stateTextField, player, builder);
            }
        }

        private static void UpdateWaitingPlayerStatus(SlotoBossPlayer player, SlotoBossData data, IAnimationBuilder builder)
        {
            if (IsPlayerWaitingStatus(player, data))
            {
                builder.State.ChangeState($"take_it_leave_it_txt_{player.SlotId}", "picking_on", false);
            }
        }

        private static bool IsPlayerWaitingStatus(SlotoBossPlayer player, SlotoBossData data)
        {
            // A seat is waiting when the player is active, is not the current player, and either
            // the round is a trade round or it is an offer-choosing round with no offer yet for
            // this level. For example, an active seat 3 in an offer round with IsOfferedForLevel
            // false gets "picking_on".
            return player.IsActive && player.UserId != data.CurrentPlayer?.UserId && ((data.IsChoosingOfferRound && !player.IsOfferedForLevel) || data.IsTradeRound);
        }

        private static void HandlePickLevelState(string stateTextField, SlotoBossPlayer player, IAnimationBuilder builder)
        {
            // Defaults to "empty". The next-picker check comes before the inactive check, so an
            // inactive next picker still shows "picker_on".
            var state = "empty";
            if (player.IsNextPicker)
            {
                state = "picker_on";
            }
            else if (!player.IsActive)
            {
                state = "take_it_off";
            }

            builder.State.ChangeState(stateTextField, state, false);
        }

        private static void HandleOfferLevelState(string stateTextField, SlotoBossPlayer player, IAnimationBuilder builder)
        {
            if (player.IsOfferedForLevel)
            {
                // An offered player who is no longer active shows "take_it_on", and one still
                // active shows "leave_it_on".
                builder.State.ChangeState(stateTextField, player.IsActive ? "leave_it_on" : "take_it_on", false);
            }
            else
            {
                builder.State.ChangeState(stateTextField, player.IsActive ? "empty" : "take_it_off", false);
            }
        }

        private static void HandleLastLevelState(string stateTextField, SlotoBossPlayer player, IAnimationBuilder builder)
        {
            if (player.IsOfferNotTaken)
            {
                if (player.IsActive)
                {
                    builder.State.ChangeState(stateTextField, "empty", false);
                }
                else
                {
                    // Relies on enum order: any value at or above Keep counts as a made choice,
                    // with Keep mapping to "keep_on" and anything higher to "trade_on". Below Keep
                    // no change is queued, so the label stays as it was.
                    if (player.SelectedItem >= SlotoBossOfferItem.Keep)
                    {
                        builder.State.ChangeState(stateTextField, player.SelectedItem == SlotoBossOfferItem.Keep ? "keep_on" : "trade_on", false);
                    }
                }
            }
            else
            {
                builder.State.ChangeState(stateTextField, player.IsActive ? "empty" : "take_it_off", false);
            }
        }

        private static void SetRealUserAvatar(IAnimationBuilder builder, SlotoBossPlayer playerInfo, bool isCurrentUser)
        {
            // The chained calls set the avatar highlight, then the character set from
            // CharacterType (type 2 gives "player_set_2"), then load ImageUrl into the avatar's
            // image child.
            builder.
                State.ChangeState($"avatar_{playerInfo.SlotId}", isCurrentUser ? "active" : "empty", false).
                State.ChangeState($"player_{playerInfo.SlotId}", $"player_set_{playerInfo.CharacterType}", false).
                Image.Load($"avatar_{playerInfo.SlotId}/image", playerInfo.ImageUrl);
        }

        public static class Objects
        {
            public const string PlayerPattern = "player_{0}";
            public const string SoundPlayerStateChanged = "players_decisions_popup";
            public const string UserOfferStatusPattern = "take_it_leave_it_txt_{0}";
            public const string AvatarPattern = "avatar_{0}";
            public const string AvatarImagePattern = "avatar_{0}/image";

            /// <summary>
            /// Names are listed with seat indices written as the range [0..7] rather than the
            /// format patterns above.
            /// </summary>
            public static string[] GetAll()
            {
                return new[]
                {
                    SoundPlayerStateChanged,
                    "take_it_leave_it_txt_[0..7]",
                    "avatar_[0..7]",
                    "avatar_[0..7]/image",
                    "player_[0..7]"
                };
            }
        }

        public static class States
        {
            public const string ActiveState = "active";
            public const string EmptyState = "empty";
            public const string TakeItState = "take_it_on";
            public const string LeaveItState = "leave_it_on";
            public const string PickerState = "picker_on";
            public const string TookItState = "take_it_off";
            public const string KeepState = "keep_on";
            public const string TradeState = "trade_on";
            public const string PickingState = "picking_on";
            public const string PlayerSetStatePattern = "player_set_{0}";
        }
    }
}
