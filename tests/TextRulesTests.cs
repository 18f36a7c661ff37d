/*
 * Checks UIUtils text helpers against sample inputs.
 */
using com.selmeren.client.gui;
using Xunit;

namespace Tests
{
	/// Text rules the screens rest on: labels with % slots, server series, and the html the server's labels carry.
	public class TextRulesTests
	{
		[Theory]
		[InlineData("% won %", "ann", "5", "ann won 5")]
		[InlineData("won %", "ann", "5", "won ann 5")]
		[InlineData("no slots", "a", "b", "no slots a b")]
		public void InsertFillsPercentSlotsLeftToRightThenAppends(string template, string a, string b, string expected)
		{
			// Each argument fills the next %. An argument left over is appended after a space, as
			// "won %" with "ann", "5" shows.
			Assert.Equal(expected, UIUtils.insert(template, a, b));
		}

		[Theory]
		[InlineData("10d20 30", new[] { 10, 20, 30 })]
		[InlineData("5;x;7", new[] { 5, 7 })]
		public void SeriesOfIntSkipsWhatIsNotANumber(string series, int[] expected)
		{
			// Any non-digit separates numbers, and a run without digits adds nothing: "5;x;7"
			// gives 5 and 7.
			Assert.Equal(expected, UIUtils.getSeriesOfInt(series));
		}

		[Theory]
		[InlineData("a<br>b", "a\nb")]
		[InlineData("<html><font color=#ff0000>x</font><br/><u>y</u></html>", "<color=#ff0000>x</color>\ny")]
		[InlineData("<u>kept</u>", "<u>kept</u>")]
		public void StripSomeTagsTurnsHtmlLabelsIntoRichText(string html, string expected)
		{
			// br becomes a newline and font color becomes a color tag. The underline tags vanish
			// in the html-wrapped label but stay in the bare one.
			Assert.Equal(expected, UIUtils.StripSomeTags(html));
		}

		[Fact]
		public void StripTagsDropsEveryTag()
		{
			// Here br still gives a newline, and every other tag is removed.
			Assert.Equal("a\nbold", UIUtils.StripTagsCharArray("a<br><b>bold</b>"));
		}
	}
}
