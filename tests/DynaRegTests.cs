using Xunit;

namespace Quasatix.Tests
{
	public class DynaRegTests
	{
		[Fact]
		public void GenCodeFoldsEachCharacterIntoAFiveDigitCode()
		{
			// "AB": key = 65, then 65 * 10 + 66 = 716.
			Assert.Equal("00716", DynaReg.GenCode("AB", "key 10 * c +"));
			// Operators pop a, then b, and give a - b: i - key is 0 for "A", then 1 - 0 = 1 for "B".
			Assert.Equal("00001", DynaReg.GenCode("AB", "key i -"));
			// Masked to 16 bits: 70000 & 0xFFFF = 4464.
			Assert.Equal("04464", DynaReg.GenCode("A", "70000"));
		}

		[Fact]
		public void GenCodeAnswersZeroForAnUnreadableToken()
		{
			Assert.Equal("0", DynaReg.GenCode("AB", "key x +"));
		}

		[Fact]
		public void GenCodeKeepsTheFirstAndLastFiveCharactersOfALongId()
		{
			string rpn = "key 31 * c + i +";
			Assert.Equal(DynaReg.GenCode("ABCDEVWXYZ", rpn), DynaReg.GenCode("ABCDEFGHIJKLMNVWXYZ", rpn));
			Assert.NotEqual(DynaReg.GenCode("ABCDEFGHIJ", rpn), DynaReg.GenCode("ABCDEFGHIJK", rpn));
		}
	}
}
