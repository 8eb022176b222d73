namespace BRITEVEX.TextValueFormatter.Implementation
{
	/// <summary>
	/// Members take implicit values from 0 in declaration order. Inserting a member in the middle
	/// renumbers the ones after it, while appending at the end keeps existing values.
	/// </summary>
	public enum FormatterType
	{
        /// <summary>
        /// Pennies will be rounded down to second decimal place with comma. 
        /// Value Range is 0 - 999.
        /// Ex. '1,23'
        /// </summary>
        Simple,

        /// <summary>
        /// Pennies will be rounded down to second decimal place with comma and decimal part will be capped at 2 symbols. "Th" will be added before "M". 
        /// Value Rest from 1000 to 999999999 (not include).
        /// Ex. '1,23', '1234Th'
        /// </summary>
        Default, 
        
        /// <summary>
        /// Pennies will be rounded down to second decimal place with comma. 
        /// Value Rest from 1000 to 999999999 (not include).
        /// Ex. '1.23', '1234.56'
        /// </summary>
        DoubleDefault,

        /// <summary>
        /// 4th digit and greater will be split to:
        /// 'K' is 1000
        /// 'M' is 1000000
        /// 'B' is 1000000000
        /// Decimal part will be capped to have two symbols.
        /// Value Rest from 1000 to 999999999 (not include).
        /// Ex. '1K', '1,23K', '1M', '1,23M', '1B', '1,23B'
        /// </summary>
        Short,

        /// <summary>
        /// 4th digit will be split to 'K' is 1000, 'M' is 1000000, 'B' is 1000000000.
        /// Decimal part will be capped at 0 symbols.
        /// Value Rest from 1000 to 999999999 (not include).
        /// Ex. '1K', '1M', '1B'
        /// </summary>
        ShortWithoutFractional,

        /// <summary>
        /// 4th digit will be split to 'K' is 1000, 'M' is 1000000, 'B' is 1000000000.
        /// Decimal part will be capped at 1 symbols. ','
        /// Value Rest from 1000 to 999999999 (not include).
        /// Ex. '1,2K', '1,2M', '1,2B'
        /// </summary>
        ShortOneFractional,

        /// <summary>
        /// '1M', '10M', '100M'
        /// 'Th' is 1000, 'M' is 1000000, 'B' is 1000000000.
        /// Seven and greater digit will be split to 'Th' is 1000, 'M' is 1000000, 'B' is 1000000000.
        /// Decimals part will be capped to have 4 symbols.
        /// Value Rest from 1000000 to 999999999 (not include).
        /// Ex. '1,2345Th', '12,345Th', '1,2345M', '12,345M', '1,2345B', '12,345B'
        /// </summary>
        SimpleAfterMultiplier,

        /// <summary>
        /// Seven and greater digit will be split to 'Th' is 1000, 'M' is 1000000, 'B' is 1000000000.
        /// Decimals part will be capped to have 4 symbols.
        /// Value Rest from 1000000 to 999999999 (not include).
        /// Ex. 'Th1,2345', 'Th12,345', 'M1,2345', 'M12,345', 'B1,2345', 'B12,345'
        /// </summary>
        SimpleBeforeMultiplier,

        /// <summary>
        /// Seven and greater digit will be split to 'th' is 1000, 'm' is 1000000, 'b' is 1000000000.
        /// Decimals part will be capped to have 4 symbols.
        /// Value Rest from 1000000 to 999999999 (not include).
        /// Ex. 'th1,2345', 'th12,345', 'm1,2345', 'm12,345', 'b1,2345', 'b12,345'
        /// </summary>
        SimpleLowRegisterBeforeMultiplier,

        /// <summary>
        /// Ex. 1234 -> 1K
        /// Ex. 1024 -> 1K
        /// </summary>
        ShortTruncated,
        
        /// <summary>
        /// Ex. 1234 -> 1,2K
        /// Ex. 1231 -> 1,2K
        /// Ex. 1024 -> 1K
        /// </summary>
        ShortOneFractionalTruncated,

        /// <summary>
        /// Ex. 1000 -> 1,00K
        /// Ex. 1,2K -> 1.20K
        /// </summary>
        ShortDoubleDefault,

        /// <summary>
        /// Two fixed decimals (the NordaTra widget's default).
        /// Ex. '12.50'
        /// </summary>
        Fixed2Decimals,
        // The machines' formats with no preset of their own (the Simple one formats them).
        IntegerWithSpaces,
        DoubleDot,
        SpinWinFormatter,
        ShortCurrency,
        // The boss social bonus's prize pool in chips (the Simple one formats it).
        Chips,
	}
}
