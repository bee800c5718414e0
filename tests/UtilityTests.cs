/*
 * Covers CommonUtility's Unix-time formatting and StringUtility's hex decoding, substring cutting
 * and query-parameter builders. It also covers JsonUtility's typed parsing and the static
 * GoblaString and GobalURL values.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SELDAZO.Common;
using Xunit;

namespace SELDAZO.Common.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void GetTimeGivesLocalTimeOfSecondsAndFallbackForBadInput()
        {
            // The seconds count from the Unix epoch in UTC but are shown in local time, so the
            // expected text depends on the machine's time zone.
            string expected = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(1600000000)
                .ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss:ffff");
            Assert.Equal(expected, CommonUtility.Instance.GetTime("1600000000"));
            Assert.Equal("1997-09-20 00:00:00:0000", CommonUtility.Instance.GetTime("abc"));
        }

        [Fact]
        public void AsiicAscTurnsHexCodesIntoCharacters()
        {
            // Each element is parsed as a hex code point: 41 gives A, 7a gives z and 4E2D gives a
            // CJK character. Input that is not hex throws FormatException.
            Assert.Equal(new[] { "A", "z", "中" }, StringUtility.AsiicAsc(new[] { "41", "7a", "4E2D" }));
            Assert.Throws<FormatException>(() => StringUtility.AsiicAsc(new[] { "xy" }));
        }

        [Fact]
        public void GetSubStringFollowsItsCutRules()
        {
            var s = StringUtility.Instance;
            // Traced cuts: start 4 with length 3 on six characters stops at the end ("ef"). A
            // length longer than the whole string returns all of it ("abc"). Length -2 from start
            // 1 gives the same two characters as length 2.
            Assert.Equal("cde", s.GetSubString("abcdef", 2, 3));
            Assert.Equal("ef", s.GetSubString("abcdef", 4, 3));
            Assert.Equal("abc", s.GetSubString("abc", 1, 5));
            Assert.Equal("bc", s.GetSubString("abcdef", 1, -2));
        }

        [Fact]
        public void PrepareParametersJoinInOrdinalOrderAndLeaveOutNulls()
        {
            var s = StringUtility.Instance;
            var objects = new Dictionary<string, object> { { "b", 2 }, { "a", 1 }, { "B", "x" }, { "n", null } };
            // Keys are sorted ordinally, so upper-case B comes before a and b. Null values are
            // dropped, and every pair ends with &, the last one too.
            Assert.Equal("B=x&a=1&b=2&", s.PrepareParameters(objects));
            var strings = new Dictionary<string, string> { { "b", "2 3" }, { "a", "" }, { "n", null } };
            // Empty strings are kept as "a=" and only nulls are dropped. Spaces become +, and the
            // UTF-8 bytes of other characters, including & and =, become lower-case %xx escapes.
            Assert.Equal("a=&b=2+3&", s.PrepareParametersURLEncode(strings));
            Assert.Equal("q=%e9%a5%ad%26n%3d2&", s.PrepareParametersURLEncode(new Dictionary<string, string> { { "q", "饭&n=2" } }));
            // The sign form joins keys and values in the same order with no separators, and it
            // still leaves out the null entry.
            Assert.Equal("ab2 3", s.PrepareParametersSign(strings));
        }

        public class Item
        {
            public string Name { get; set; }
            public int Count { get; set; }
        }

        [Fact]
        public void JsonToObjectReadsTypedObjectAndThrowsOnMalformedJson()
        {
            var item = JsonUtility.Instance.JsonToObject<Item>("{\"Name\":\"饭\",\"Count\":2}");
            Assert.Equal("饭", item.Name);
            Assert.Equal(2, item.Count);
            // ThrowsAny is used because malformed JSON raises a subtype of JsonException, not
            // JsonException itself.
            Assert.ThrowsAny<JsonException>(() => JsonUtility.Instance.JsonToObject<Item>("{\"Name\":"));
        }

        [Fact]
        public void GlobalsInitialiseThroughTheStandIn()
        {
            Assert.NotNull(GoblaString.Model_MeiTuan_Login);
            Assert.Equal(string.Empty, GoblaString.DBString);
            Assert.Equal(55000, GoblaString.RefreshTime);
            Assert.Equal(string.Empty, GobalURL.URL_Help);
        }
    }
}
