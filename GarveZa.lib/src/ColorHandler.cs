/*
 * Converts colors between RGB and an HSV form in which hue, saturation and value all use a 0–255
 * scale, so a hue of 255 stands for a full 360-degree turn. HSVtoRGB does the math, and the
 * int-parameter and Color overloads build on it. HSVtoColor clamps each channel with limitInRange
 * before calling Color.FromArgb, since out-of-range inputs can yield components outside 0–255.
 * RGBtoHSV goes the other way: it works in degrees and rescales hue to 0–255 at the end.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace GarveZa.lib
{
    public class ColorHandler
    {
        public struct RGB
        {
            public int Red;
            public int Green;
            public int Blue;

            public RGB(int R, int G, int B)
            {
                Red = R;    Green = G;  Blue = B;
            }

            public override string ToString()
            {
                return String.Format("({0}, {1}, {2})",             Red,                Green,              Blue);
            }
        }
 
        /// <summary>
        /// All three fields share the 0–255 scale, and Hue is not in degrees.
        /// </summary>
        public struct HSV
        {
            public int Hue;
            public int Saturation;
            public int value;

            public HSV(int H, int S, int V)
            {
                Hue = H;        Saturation = S;     value = V;
            }

            public override string ToString()
            {
                return String.Format("({0}, {1}, {2})",             Hue,                Saturation,         value);
            }

        }


        public static RGB HSVtoRGB(int H, int S, int V)
        {
            return HSVtoRGB(new HSV(H, S, V));
        }

        public static Color HSVtoColor(HSV hsv)
        {
            RGB rgb = HSVtoRGB(hsv);
            return Color.FromArgb(limitInRange(rgb.Red), limitInRange(rgb.Green), limitInRange(rgb.Blue));
        }

        /// <summary>
        /// Clamps to 0–255, the range Color.FromArgb accepts; e.g. 300 becomes 255 and -4 becomes
        /// 0.
        /// </summary>
        public static int limitInRange(int rgbValue)
        {
            if (rgbValue < 0)
                return 0;
            if (rgbValue > 255)
                return 255;

            return rgbValue;
        }

        public static Color HSVtoColor(int H, int S, int V)
        {
            return HSVtoColor(new HSV(H, S, V));
        }

        public static RGB HSVtoRGB(HSV HSV)
        {
            double r, g, b;
            r = 0;  g = 0;  b = 0;

            // temporaries
            double hue, saturation, value;
            // Hue 0–255 maps to degrees and wraps, so 255 gives 360 % 360 = 0, the same red as hue
            // 0. Saturation and value become fractions of 1.
            hue = HSV.Hue / 255.0 * 360.0 % 360.0;   saturation = HSV.Saturation / 255.0;   value = HSV.value / 255.0;

            if(saturation == 0.0)
            {
                // If s is 0, then h is undefined, and we have a grayscale value
                r = value;
                g = value;
                b = value;
            }
            else  // saturation != 0
            {
                double M, m, C;
                int    H;
                double F;

                M = value;
                C = saturation * value;
                m = M - C;

                double Hprime = hue / 60;
                // The sector 0–5 picks which channel dominates, and F is the position inside that
                // 60-degree sector. A negative Hue gives a sector that no case matches, so r, g
                // and b stay 0.
                H = (int)Math.Floor(Hprime);
                F = Hprime - H;

                double X_m, Y_m, Z_m;
                X_m = value * (1 - saturation);
                Y_m = value * (1 - saturation * F);
                Z_m = value * (1 - saturation * (1 - F));

                // Example: HSV(85, 255, 255) gives hue 120, sector 2 and F 0, so r = X_m = 0, g =
                // M = 1 and b = Z_m = 0, which is pure green.
                switch (H)
                {
                    case 0:
                        r = M;
                        g = Z_m;
                        b = X_m;

                        break;
                    case 1:
                        r = Y_m;
                        g = M;
                        b = X_m;

                        break;
                    case 2:
                        r = X_m;
                        g = M;
                        b = Z_m;

                        break;
                    case 3:
                        r = X_m;
                        g = Y_m;
                        b = M;

                        break;
                    case 4:
                        r = Z_m;
                        g = X_m;
                        b = M;

                        break;
                    case 5:
                        r = M;
                        g = X_m;
                        b = Y_m;

                        break;
                }
            }

            // Channels are truncated, not rounded, when scaled back to 0–255.
            return new RGB((int)(r * 255.0), (int)(g * 255.0), (int)(b * 255.0));

        }

        public static HSV RGBtoHSV(RGB RGB)
        {
            double hue, saturation, value;
            double cmax, cmin, delta;

            double r = RGB.Red/255.0,        g = RGB.Green/255.0,        b = RGB.Blue/255.0;
 

            cmin = Math.Min(Math.Min(r, g), b);
            cmax = Math.Max(Math.Max(r, g), b);
            value = cmax;
            delta = cmax - cmin;
            // A cmax of 0 is black and a delta of 0 is gray. Both leave hue undefined, so hue and
            // saturation are set to 0.
            if (cmax == 0 || delta == 0)
            {
                //is when r==g==b, gray scale
                saturation = 0;
                hue = 0;
            }
            else
            {
                saturation = delta / cmax ;

                // Hue comes out in sixths of a turn relative to the largest channel: red near 0,
                // green near 2, blue near 4. Multiplying by 60 below turns it into degrees.
                if (r == cmax)
                    hue = ((g - b) / delta) ;
                else if (g == cmax)
                    hue = 2 + (b - r) / delta ;
                else
                    hue = 4 + (r - g) / delta ;
            }

            hue *= 60;
            // Red-dominant colors with blue above green give a negative hue, e.g. RGB(255, 0,
            // 128), so 360 is added to bring it into 0–360.
            if (hue < 0.0)
                hue += 360.0;

            // Degrees are rescaled to 0–255 and truncated; e.g. pure blue, at hue 240, becomes
            // 170.
            return new HSV((int)(hue/360.0*255), (int)(saturation*255), (int)(value*255));


        }
    }
}
