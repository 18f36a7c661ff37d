/*
 * Each test uses a fresh Defaults and checks how one key resolves: a string put over a default is
 * converted to that default's type, a put value wins over the default, and the default wins over
 * the caller's fallback.
 */
using com.selmeren.util;
using Xunit;
using Color = com.selmeren.util.support.Color;

namespace Tests
{
	/// The client's settings store: server parameters (strings) land on typed defaults.
	public class DefaultsTests
	{
		/// <summary>
		/// Booleans read "1" and "true" as true and any other text, such as "yes", as false. An int
		/// default turns "7" into the int 7.
		/// </summary>
		[Theory]
		[InlineData(5, "7", 7)]
		[InlineData(false, "1", true)]
		[InlineData(false, "true", true)]
		[InlineData(true, "yes", false)]
		[InlineData("old", "new", "new")]
		public void ServerStringTakesTheDefaultsType(object aDefault, string sent, object expected)
		{
			var d = new Defaults();
			d.putDefault("K", aDefault);
			d.put("K", sent);
			Assert.Equal(expected, d.get("K"));
		}

		[Theory]
		[InlineData("FF0000", 255u, 0u, 0u)]
		[InlineData("#00FF80", 0u, 255u, 128u)]
		public void ColoursParseFromHex(string sent, uint r, uint g, uint b)
		{
			var d = new Defaults();
			// The colour default makes the later string parse as hex, with or without a leading
			// '#'.
			d.putDefault("CL", new Color(0x123456));
			d.put("CL", sent);
			Color c = d.getColor("CL");
			Assert.Equal((r, g, b), (c.getRed(), c.getGreen(), c.getBlue()));
		}

		[Fact]
		public void ValueOverDefaultOverFallback_NullRemovesTheOverride()
		{
			var d = new Defaults();
			// A missing key with no fallback reads back as its own name.
			Assert.Equal("LB_MISSING", d.getString("LB_MISSING"));
			Assert.Equal(3, d.getInt("N", 3));
			d.putDefault("N", 4);
			// Putting null removes the override, so the default 4 shows again. The fallback 3
			// applies only while neither a value nor a default exists.
			d.put("N", null);
			Assert.Equal(4, d.getInt("N", 3));
			d.put("N", "9");
			Assert.Equal(9, d.getInt("N", 3));
			d.put("N", null);
			Assert.Equal(4, d.getInt("N", 3));
			Assert.True(d.exists("N"));
			Assert.False(d.exists("NOPE"));
		}

		[Fact]
		public void DefaultReplacedByStringKeepsItsType()
		{
			var d = new Defaults();
			d.putDefault("N", 1);
			// A string given as a new default takes the old default's type, so "12" becomes the
			// int 12.
			d.putDefault("N", "12");
			Assert.Equal(12, d.get("N"));
		}

		[Fact]
		public void ReplaceSubstitutesInValuesAndDefaults_RemoveAllUserCfgOnlyThoseKeys()
		{
			var d = new Defaults();
			d.putDefault("A", "play <platform> now");
			d.put("B", "on <platform>");
			d.put("USER_CFG_SOUND", "1");
			d.replace("<platform>", "GP");
			Assert.Equal("play GP now", d.getString("A"));
			Assert.Equal("on GP", d.getString("B"));
			// Only the USER_CFG_ key is dropped, and B keeps its substituted text.
			d.RemoveAllUserCfg();
			Assert.Null(d.get("USER_CFG_SOUND"));
			Assert.Equal("on GP", d.get("B"));
		}
	}
}
