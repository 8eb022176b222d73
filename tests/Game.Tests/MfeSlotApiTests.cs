using BRITEVEX.MfeSlot.API;
using BRITEVEX.MfeSlot.API.Models;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 005's slot status: text the server answers that names no status (matching is case-sensitive) reads as NOK; the
    /// statuses it names are read through 065's flow in MfeSlotTests.
    /// </summary>
    public sealed class MfeSlotApiTests
    {
        [Theory]
        [InlineData("restore")]
        [InlineData(null)]
        public void Status_text_it_does_not_know_reads_as_NOK(string text)
        {
            Assert.Equal(MfeSlotStatus.NOK, new MfeStatusModel(new MfeStatusDtoModel { BetValue = 1, SlotStatus = text }).SlotStatus);
        }
    }
}
