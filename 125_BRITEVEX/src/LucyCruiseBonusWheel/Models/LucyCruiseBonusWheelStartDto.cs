/*
 * Preview data: the outer and inner sector lists that fill the wheel amounts and decide golden
 * wins.
 */
using BonusGame.Api.Model.Dto.V2;

namespace LucyCruiseBonusWheel.Models
{
    public class LucyCruiseBonusWheelStartDto : BonusGameApiPreviewV2Dto
    {
        public LucyCruiseWheelInfo[] outer;
        public LucyCruiseWheelInfo[] inner;
    }
}
