/*
 * Checks the static ExportUtils helpers with fixed inputs and literal results. The helpers split a
 * ContentAlignment into vertical and horizontal words or alignment types, map HorizontalAlign,
 * average and gradient-mix colours, convert colours to hex, and tell whether an element's visual
 * settings come from the theme. The expected values act as worked examples of each helper's
 * arithmetic.
 */
using System;
using System.Drawing;
using HorizontalAlign = System.Windows.Forms.VisualStyles.HorizontalAlign;
using Telerik.WinControls;
using Telerik.WinControls.Export;
using Xunit;

namespace Export.Tests
{
    public class ExportUtilsTests
    {
        /// <summary>
        /// The last case combines two flags, which is no single position, so both words come back
        /// empty and both types come back as Automatic.
        /// </summary>
        [Theory]
        [InlineData(ContentAlignment.TopLeft, "top", "left", HorizontalAlignmentType.Left, VerticalAlignmentType.Top)]
        [InlineData(ContentAlignment.MiddleCenter, "middle", "center", HorizontalAlignmentType.Center, VerticalAlignmentType.Center)]
        [InlineData(ContentAlignment.BottomRight, "bottom", "right", HorizontalAlignmentType.Right, VerticalAlignmentType.Bottom)]
        [InlineData(ContentAlignment.TopLeft | ContentAlignment.BottomRight, "", "", HorizontalAlignmentType.Automatic, VerticalAlignmentType.Automatic)]
        public void ContentAlignmentSplitsIntoBothAxes(ContentAlignment alignment, string vertical, string horizontal, HorizontalAlignmentType h, VerticalAlignmentType v)
        {
            Assert.Equal(vertical, ExportUtils.GetVerticalAlignment(alignment));
            Assert.Equal(horizontal, ExportUtils.GetHorizontalAligment(alignment));
            Assert.Equal(h, ExportUtils.ConvertContentAligmentH(alignment));
            Assert.Equal(v, ExportUtils.ConvertContentAligmentV(alignment));
        }

        [Fact]
        public void HorizontalAlignOutsideLeftCenterRightIsAutomatic()
        {
            Assert.Equal(HorizontalAlignmentType.Right, ExportUtils.ConvertHorizontalAlign(HorizontalAlign.Right));
            // 99 is not a HorizontalAlign member, so it falls through to Automatic.
            Assert.Equal(HorizontalAlignmentType.Automatic, ExportUtils.ConvertHorizontalAlign((HorizontalAlign)99));
        }

        [Fact]
        public void ColorMixerAveragesRoundingDownAndDropsAlpha()
        {
            // Each channel is averaged and truncated: (255 + 0) / 2 = 127.5 gives 127, and blue
            // stays 0.
            Assert.Equal(Color.FromArgb(127, 127, 0), ExportUtils.ColorMixer(Color.FromArgb(255, 255, 0), Color.FromArgb(0, 0, 0)));
            // The input alpha of 10 is not carried over; the result is opaque.
            Assert.Equal(255, ExportUtils.ColorMixer(Color.FromArgb(10, 20, 30, 40)).A);
        }

        [Fact]
        public void GradientMixWeighsTheColoursByTheGradientPercents()
        {
            Color translucent = Color.FromArgb(100, 200, 0, 0);
            // Solid returns the first colour unchanged, alpha 100 included, whatever the other
            // colours and percents are.
            Assert.Equal(translucent, ExportUtils.ColorMixer(GradientStyles.Solid, 3, 0.5f, 0.5f, translucent, Color.White, Color.White));
            // Two colours with zero percents give their plain average, truncated, so red and blue
            // become 127, 0, 127.
            Assert.Equal(Color.FromArgb(127, 0, 127), ExportUtils.ColorMixer(GradientStyles.Linear, 2, 0, 0, Color.FromArgb(255, 0, 0), Color.FromArgb(0, 0, 255)));
            // Red stays 200 because all three colours share it; green ends at 100, half of the
            // middle colour's 200.
            Assert.Equal(Color.FromArgb(200, 100, 0), ExportUtils.ColorMixer(GradientStyles.Linear, 3, 0.5f, 0, Color.FromArgb(200, 0, 0), Color.FromArgb(200, 200, 0), Color.FromArgb(200, 0, 0)));
            // Black, black, grey 200 and grey 200 mixed with 0.25 and 0.75 land halfway, at 100 on
            // every channel.
            Assert.Equal(Color.FromArgb(100, 100, 100), ExportUtils.ColorMixer(GradientStyles.Linear, 4, 0.25f, 0.75f, Color.FromArgb(0, 0, 0), Color.FromArgb(0, 0, 0), Color.FromArgb(200, 200, 200), Color.FromArgb(200, 200, 200)));
            // A colour count of five is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => ExportUtils.ColorMixer(GradientStyles.Linear, 5, 0, 0, Color.Red));
        }

        [Fact]
        public void ColorToHexIsRgbWithoutAlpha()
        {
            Assert.Equal("#FF0000", ExportUtils.ColorToHex(Color.Red));
            // Alpha 5 is dropped, and 10, 20, 30 become 0A, 14, 1E.
            Assert.Equal("#0A141E", ExportUtils.ColorToHex(Color.FromArgb(5, 10, 20, 30)));
        }

        [Fact]
        public void VisualSettingsComeFromTheThemeUnlessAColourIsSetLocally()
        {
            RadElement element = new RadElement();
            Assert.True(ExportUtils.CheckSourceOfVisualSettings(element));
            // Setting only the fore colour locally is enough for the settings to count as not
            // coming from the theme.
            element.SetValueSource(RadElement.ForeColorProperty, ValueSource.Local);
            Assert.False(ExportUtils.CheckSourceOfVisualSettings(element));
        }
    }
}
