/*
 * How a birth date is shown: hidden, full, or month and day only, numbered 0 to 2.
 */
namespace Vkontakte.DTOs.Output
{
    public enum BirthdateVisibility
    {
        HideBirthdate = 0,
        ShowBirthdate = 1,
        ShowOnlyMonthAndDay = 2,
    }
}
