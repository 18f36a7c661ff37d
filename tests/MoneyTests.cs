/*
 * Starts an Engine with no server only until its no-server error label appears. It then sets the
 * cents flags, reinitialises the money format and checks the strings that UIUtils produces.
 */
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using Xunit;

namespace Tests
{
	/// Balances and stakes as the screens show them: amounts come in ten-thousandths of a unit.
	[Collection("engine")]
	public class MoneyTests
	{
		[Fact]
		public void AmountsShowInUnitsWithCentsOnlyWhereThereAreAny()
		{
			using var e = new Engine(false, Engine.FreePort());
			e.RunUntil("LB_ERROR_NO_SERVER_TITLE");
			Env.Put(DefaultKeySet.ENABLE_CENTS_DISPLAYING, true);
			Env.Put(DefaultKeySet.FORCE_REMOVE_CENTS, false);
			UIUtils.initMoneyFormat();
			// 12345600 / 10000 = 1234.56, so cents show. 12340000 has none, so none are printed.
			// FORCE_REMOVE_CENTS drops them even when present.
			Assert.Equal("1,234.56", UIUtils.moneyToString(12345600));
			Assert.Equal("1,234", UIUtils.moneyToString(12340000));
			Assert.Equal("-0.50", UIUtils.moneyToString(-5000));
			// Abbreviations truncate: 25000000000000 is 2,500,000,000 units, shown as 2B, and
			// 123456789000 is 12,345,678.9 units, shown as 12M. Under the K form, 9999900 is
			// 999.99 units, shown bare as 999.
			Assert.Equal("2B", UIUtils.moneyToAbrreviatedString(25000000000000));
			Assert.Equal("12M", UIUtils.moneyToAbrreviatedString(123456789000));
			Assert.Equal("123K", UIUtils.moneyToAbrreviatedStringK(1234567890));
			Assert.Equal("999", UIUtils.moneyToAbrreviatedStringK(9999900));
			Env.Put(DefaultKeySet.FORCE_REMOVE_CENTS, true);
			Assert.Equal("1,234", UIUtils.moneyToString(12345600));
		}
	}
}
