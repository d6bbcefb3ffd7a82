using System;
using System.Drawing;


namespace MineTra.Utilities.ColorUtilities
{
    /// <summary>
    /// Represents an RGB color
    /// </summary>
    public class ColorRGB
    {
        public byte R;
        public byte G;
        public byte B;
        public byte A;

        /// <summary>
        /// Constructor of max ColorRGB (255, 255, 255)
        /// </summary>
        public ColorRGB()
        {
            R = 255;
            G = 255;
            B = 255;
            A = 255;
        }

        /// <summary>
        /// Constructor of ColorRGB
        /// </summary>
        /// <param name="value"></param>
        public ColorRGB(Color value)
        {
            this.R = value.R;
            this.G = value.G;
            this.B = value.B;
            this.A = value.A;
        }

        /// <summary>
        /// Implicit, so any ColorRGB can be handed to APIs that take System.Drawing.Color; alpha is
        /// carried across unchanged.
        /// </summary>
        public static implicit operator Color(ColorRGB rgb)
        {
            return Color.FromArgb(rgb.A, rgb.R, rgb.G, rgb.B);
        }

        public static explicit operator ColorRGB(Color c)
        {
            return new ColorRGB(c);
        }

        /// <summary>
        /// Creates an RGB color from the given HSL values.
        /// </summary>
        /// <param name="H">Hue (between 0 and 1). </param>
        /// <param name="S">Saturation (between 0 and 1).</param>
        /// <param name="L">Luminosity (between 0 and 1). </param>
        /// <returns>RGBA color</returns>
        public static ColorRGB FromHSL(double H, double S, double L)
        {
            return ColorRGB.FromHSLA(H, S, L, 1);
        }

        /// <summary>
        /// Creates an RGB color from the given HSL values.
        /// </summary>
        /// <param name="H">Hue (between 0 and 1). </param>
        /// <param name="S">Saturation (between 0 and 1).</param>
        /// <param name="L">Luminosity (between 0 and 1). </param>
        /// <param name="A">Alpha between 0 and 1</param>
        /// <returns>RGBA color</returns>
        public static ColorRGB FromHSLA(double H, double S, double L, double A)
        {
            // Only the upper bound is clamped; a negative alpha still reaches Convert.ToByte below
            // and makes it throw OverflowException.
            if (A > 1)
                A = 1;
            double r, g, b;  // RGB values
            double temp1, temp2;
            // With zero saturation the branch below leaves all three channels equal to L, giving a
            // grey.
            r = g = b = L;
            if (L <= 0.5)
            {
                // temp2 is the largest channel value and temp1 (set below) is the smallest.
                // Example: L=0.25, S=0.5 gives temp2=0.375 and temp1=0.125.
                temp2 = L * (1 + S);
            }
            else
            {
                temp2 = L + S - (L * S);
            }

            // temp2 is 0 only when L is 0, so black skips the hue maths and avoids dividing by
            // zero when s is computed.
            if (temp2 > 0)
            {
                temp1 = L + L - temp2;
                double s = (temp2 - temp1) / temp2;
                // Hue is scaled to 0..6 and its integer part picks one of six 60-degree sextants.
                // Example: H=0.5 gives sextant 3 with diff 0.
                H = H * 6;
                // H=1 gives sextant 6, which no case matches, so the channels stay at L. The same
                // happens for any H outside 0..1.
                int sextant = (int)H;
                double diff = H - sextant;
                // vsf is the part of the max-min span already covered inside the sextant. mid1
                // rises from min towards max and mid2 falls from max towards min.
                double vsf = temp2 * s * diff;
                double mid1 = temp1 + vsf;
                double mid2 = temp2 - vsf;
                switch (sextant)
                {
                    case 0:
                        r = temp2;
                        g = mid1;
                        b = temp1;
                        break;
                    case 1:
                        r = mid2;
                        g = temp2;
                        b = temp1;
                        break;
                    case 2:
                        r = temp1;
                        g = temp2;
                        b = mid1;
                        break;
                    case 3:
                        r = temp1;
                        g = mid2;
                        b = temp2;
                        break;
                    case 4:
                        r = mid1;
                        g = temp1;
                        b = temp2;
                        break;
                    case 5:
                        r = temp2;
                        g = temp1;
                        b = mid2;
                        break;
                }
            }

            ColorRGB c = new ColorRGB();
            // Convert.ToByte rounds half to even and throws for values outside 0..255. A negative
            // S can push a channel below zero here.
            c.R = Convert.ToByte(r * 255.0f);
            c.G = Convert.ToByte(g * 255.0f);
            c.B = Convert.ToByte(b * 255.0f);
            c.A = Convert.ToByte(A * 255.0f);
            return c;
        }

        public float H
        {
            get
            {
                // GetHue returns degrees in 0..360, so dividing by 360 matches the 0..1 hue range
                // that FromHSL takes.
                return ((Color)this).GetHue() / 360f;
            }
        }

        public float S
        {
            get
            {
                return ((Color)this).GetSaturation();
            }
        }

        public float L
        {
            get
            {
                // GetBrightness is the HSL lightness, so H, S and L round-trip with FromHSL,
                // allowing for byte rounding.
                return ((Color)this).GetBrightness();
            }
        }
    }
}
