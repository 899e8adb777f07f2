// Stand-in for the few WPF types (PresentationCore, which does not run under Mono) that the export library passes
// to the document libraries: colours, font families, font styles and weights.
namespace System.Windows.Media
{
    /// <summary>An sRGB colour with alpha.</summary>
    public struct Color : IEquatable<Color>
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }

        public static Color FromRgb(byte r, byte g, byte b)
        {
            return FromArgb(255, r, g, b);
        }

        public bool Equals(Color other)
        {
            return A == other.A && R == other.R && G == other.G && B == other.B;
        }

        public override bool Equals(object obj)
        {
            return obj is Color && this.Equals((Color)obj);
        }

        public override int GetHashCode()
        {
            return (A << 24) | (R << 16) | (G << 8) | B;
        }
    }

    /// <summary>A font family by name.</summary>
    public class FontFamily
    {
        /// <summary>
        /// A null name is kept as Source in this stub, while the WPF constructor throws
        /// ArgumentNullException for it.
        /// </summary>
        public FontFamily(string familyName)
        {
            this.Source = familyName;
        }

        public string Source { get; private set; }
    }
}

namespace System.Windows
{
    /// <summary>Normal, italic or oblique face.</summary>
    public struct FontStyle : IEquatable<FontStyle>
    {
        internal FontStyle(int style)
        {
            this.Style = style;
        }

        internal int Style { get; private set; }

        public bool Equals(FontStyle other)
        {
            return this.Style == other.Style;
        }

        public override bool Equals(object obj)
        {
            return obj is FontStyle && this.Equals((FontStyle)obj);
        }

        public override int GetHashCode()
        {
            return this.Style;
        }
    }

    public static class FontStyles
    {
        public static FontStyle Normal { get { return new FontStyle(0); } }
        public static FontStyle Oblique { get { return new FontStyle(1); } }
        public static FontStyle Italic { get { return new FontStyle(2); } }
    }

    /// <summary>Font weight on the OpenType scale (400 normal, 700 bold).</summary>
    public struct FontWeight : IEquatable<FontWeight>
    {
        internal FontWeight(int weight)
        {
            this.Weight = weight;
        }

        /// <summary>
        /// A default FontWeight here holds 0 and does not equal FontWeights.Normal, while in WPF
        /// the default value counts as normal (400).
        /// </summary>
        internal int Weight { get; private set; }

        public bool Equals(FontWeight other)
        {
            return this.Weight == other.Weight;
        }

        public override bool Equals(object obj)
        {
            return obj is FontWeight && this.Equals((FontWeight)obj);
        }

        public override int GetHashCode()
        {
            return this.Weight;
        }
    }

    public static class FontWeights
    {
        public static FontWeight Normal { get { return new FontWeight(400); } }
        public static FontWeight Bold { get { return new FontWeight(700); } }
    }
}
