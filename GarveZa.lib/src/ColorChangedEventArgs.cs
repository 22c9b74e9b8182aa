/*
 * Carries one color in both RGB and HSV form to event handlers. Both values are set once in the
 * constructor and exposed read-only.
 */
using System;

namespace GarveZa.lib
{
    public class ColorChangedEventArgs : EventArgs
    {
        private ColorHandler.RGB mRGB;
        private ColorHandler.HSV mHSV;

        public ColorChangedEventArgs(ColorHandler.RGB RGB,
            ColorHandler.HSV HSV)
        {
            mRGB = RGB;
            mHSV = HSV;
        }
 
        public ColorHandler.RGB RGB
        {
            get
            {
                return mRGB;
            }
        }
 
        public ColorHandler.HSV HSV
        {
            get
            {
                return mHSV;
            }
        }
    }
}
