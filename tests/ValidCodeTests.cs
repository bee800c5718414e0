/*
 * Checks that ValidCode builds a code of the requested length from the set for its type: CJK
 * characters, digits, letters, or letters and digits. It also checks that CreateCheckCodeImage
 * gives an image at least 12 pixels wide per character and 20 high, with visible dark pixels.
 */
using System.Drawing;
using SELDAZO.Common;
using Xunit;

namespace SELDAZO.Common.Tests
{
    public class ValidCodeTests
    {
        [Theory]
        [InlineData(ValidCode.CodeType.Words, "^[\u4E00-\u9FA5]{4}$")]
        [InlineData(ValidCode.CodeType.Numbers, "^[0-9]{4}$")]
        [InlineData(ValidCode.CodeType.Alphas, "^[A-Za-z]{4}$")]
        [InlineData(ValidCode.CodeType.Characters, "^[A-Za-z0-9]{4}$")]
        public void CheckCodeHasTheLengthAndSetOfItsType(ValidCode.CodeType type, string pattern)
        {
            Assert.Matches(pattern, new ValidCode(4, type).CheckCode);
        }

        [Fact]
        public void CreateCheckCodeImageDrawsTheCode()
        {
            var code = new ValidCode(6, ValidCode.CodeType.Characters);
            using (var image = new Bitmap(code.CreateCheckCodeImage()))
            {
                Assert.True(image.Width >= 6 * 12);
                Assert.True(image.Height >= 20);
                int dark = 0;
                for (int x = 0; x < image.Width; x++)
                    for (int y = 0; y < image.Height; y++)
                        if (image.GetPixel(x, y).GetBrightness() < 0.5f)
                            dark++;
                Assert.True(dark > 30);
            }
        }
    }
}
