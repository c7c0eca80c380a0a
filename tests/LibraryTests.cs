// Decodes status bytes the way Characteristic1ViewModel does, through Library_Wifi_Xamarin's own FormulaController.
using Library_Wifi_Xamarin.Controllers;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        [Fact]
        public void FormulaControllerDecodesModesAndHalfHours()
        {
            var formula = new FormulaController();
            string mode_fct1 = formula.HexToBinary("B3");
            Assert.Equal("10110011", mode_fct1);
            // B3 is 10110011; its last two bits, "11", decode to AUTO, and bits 4 and 5 on the
            // next line, "00", decode to OFF.
            Assert.Equal(ModesFct.AUTO, formula.Get_4_Fct_Modes(mode_fct1.Substring(6, 2)));  // filtration
            Assert.Equal(ModesFct.OFF, formula.Get_4_Fct_Modes(mode_fct1.Substring(4, 2)));   // lights
            // Hex 13 is 19 half-hours, so 9.5 hours, which the next line renders as 09:30.
            Assert.Equal(9.5, formula.BinaryToHalfHours(formula.HexToBinary("13")));          // p1_on: 19 half-hours
            Assert.Equal("09:30", formula.HalfHourToDisplableTime(19));
            // FF is expected to give -0.5, the "no time" marker, rather than a count.
            Assert.Equal(-0.5, formula.BinaryToHalfHours(formula.HexToBinary("FF")));          // "no time"
        }
    }
}
