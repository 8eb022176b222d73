/*
 * Holds one personal-jackpot DTO and keeps each jackpot's currentJackpotValue in step with it by
 * evaluating the prize pool's text expression. The constructor, bet changes and prize-pool pushes
 * change the jackpot items in place and then recompute them through Calc, while UpdateWithWon
 * swaps in a new DTO without recomputing. Calc reads the prize pool's ToString output as
 * space-separated name=value tokens, puts those values in place of the names in the expression and
 * passes the result to SimpleMathParser.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.PersonalJackpots.API;
using BRITEVEX.PersonalJackpots.API.Data;

namespace BRITEVEX.PersonalJackpots.Model
{
    public class PersonalJackpotsModel
    {
        private readonly SimpleMathParser _mathParser = new SimpleMathParser();

        private PersonalJackpotsInfoDto _personalJackpotsDto;

        public PersonalJackpotsModel(PersonalJackpotsInfoDto personalJackpotsInfo, PersonalJackpotsType totalBet)
        {
            // Recomputes the incoming DTO's items before storing the DTO; a zero bet leaves each
            // item's own totalBet unchanged.
            UpdateCurrentFullPersonalJackpot(personalJackpotsInfo.jackpots, totalBet);
            _personalJackpotsDto = personalJackpotsInfo;
        }

        public PersonalJackpotsInfoDto PersonalJackpotsInfo => _personalJackpotsDto;

        public void UpdatePrizePool(PersonalJackpotsPrizePoolsDto personalJackpotPrizePools)
        {
            if (IsInvalidUpdateDto(personalJackpotPrizePools))
            {
                return;
            }

            for (int i = 0; i < _personalJackpotsDto.jackpots.Length; i++)
            {
                var dto = _personalJackpotsDto.jackpots[i];
                // The current value is copied into previousJackpotValue before it is replaced, so
                // after the push the item holds both the old and the new value.
                dto.previousJackpotValue = new PersonalJackpotsType(dto.currentJackpotValue.Value);
                // An item with a prizePoolData array updates each entry whose prizePoolType
                // matches a pushed id, and the first match wins. Otherwise its single prizePool
                // field takes the amount of the first pushed pool matching the item's
                // prizePoolType.
                if (dto.prizePool.prizePoolData != null)
                {
                    for (int j = 0; j < dto.prizePool.prizePoolData.Length; j++)
                    {
                        var prizePoolData = dto.prizePool.prizePoolData[j];
                        for (int k = 0; k < personalJackpotPrizePools.prizePools.Length; k++)
                        {
                            if (prizePoolData.prizePoolType == personalJackpotPrizePools.prizePools[k].id)
                            {
                                prizePoolData.value = personalJackpotPrizePools.prizePools[k].amount;
                                break;
                            }
                        }
                    }
                    // Recomputed even when no entry matched, in which case the value comes out
                    // from the unchanged inputs.
                    dto.currentJackpotValue = Calc(dto.prizePool);
                }
                else
                {
                    var prizePool = personalJackpotPrizePools.prizePools.FirstOrDefault(prize => prize.id == _personalJackpotsDto.jackpots[i].prizePool.prizePoolType);
                    // With no matching pool the current value is left as it was, although
                    // previousJackpotValue has already been overwritten above.
                    if (prizePool != null)
                    {
                        _personalJackpotsDto.jackpots[i].prizePool.prizePool = prizePool.amount;
                        _personalJackpotsDto.jackpots[i].currentJackpotValue = Calc(_personalJackpotsDto.jackpots[i].prizePool);
                    }
                }
            }
        }
    
        /// <summary>
        /// Replaces the stored DTO without recomputing, so current values stay exactly as the
        /// server sent them.
        /// </summary>
        public void UpdateWithWon(PersonalJackpotsInfoDto personalJackpotsDto)
        {
            _personalJackpotsDto = personalJackpotsDto;
        }

        public void UpdateWithNewBet(PersonalJackpotsType totalBet)
        {
            UpdateCurrentFullPersonalJackpot(_personalJackpotsDto.jackpots, totalBet);
        }
    
        private bool IsInvalidUpdateDto(PersonalJackpotsPrizePoolsDto personalJackpotPrizePools)
        {
            return personalJackpotPrizePools == null ||
                   personalJackpotPrizePools.prizePools == null ||
                   personalJackpotPrizePools.prizePools.Length == 0;
        }

        private void UpdateCurrentFullPersonalJackpot(PersonalJackpotItemDto[] personalJackpotItems, PersonalJackpotsType totalBet)
        {
            for (int i = 0; i < personalJackpotItems.Length; i++)
            {
                // A zero bet keeps the bet already stored on the prize pool, but the value is
                // still recomputed.
                if (totalBet.Value != 0)
                {
                    personalJackpotItems[i].prizePool.totalBet = totalBet;
                }
                personalJackpotItems[i].currentJackpotValue = Calc(personalJackpotItems[i].prizePool);
            }
        }

        /// <summary>
        /// Worked example: ToString gives "totalBet=2 rate=5" and the expression is
        /// "totalBet*rate". Splitting on the operators yields "totalBet" and "rate", substitution
        /// gives "2*5", and the parser evaluates that.
        /// </summary>
        private PersonalJackpotsType Calc(PrizePoolItemDto itemDto)
        {
            char[] separators = { '/', '+', '-', '*', '(', ')' };
            string[] keyValuePairs = itemDto.ToString().Split(' ');
            string[] splitExpression = itemDto.expression.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
            Dictionary<string, string> convertedKeyValuePairs = new Dictionary<string, string>(keyValuePairs.Length);

            for (int i = 0; i < keyValuePairs.Length; i++)
            {
                string[] pairs = keyValuePairs[i].Split('=');
                // Each space-separated token must have the form name=value; a later token with the
                // same name overwrites an earlier one.
                convertedKeyValuePairs[pairs[0]] = pairs[1];
            }

            var expression = itemDto.expression;
            for (int i = 0; i < splitExpression.Length; i++)
            {
                if (convertedKeyValuePairs.ContainsKey(splitExpression[i]))
                {
                    // Replace substitutes every occurrence of the name at once. The name is then
                    // removed from the lookup, so later repeats of it in splitExpression, and
                    // numeric tokens, find nothing.
                    expression = expression.Replace(splitExpression[i], convertedKeyValuePairs[splitExpression[i]]);
                }

                convertedKeyValuePairs.Remove(splitExpression[i]);
            }

            return new PersonalJackpotsType(_mathParser.Calculate(expression));
        }
    }
}
