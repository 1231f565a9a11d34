using PaintDotNet;
using PaintDotNet.Effects;

namespace FloydSteinbergEffect {
    public class FloydSteinbergEffect : Effect {
        public FloydSteinbergEffect()
            : base("Floyd-Steinberg", global::FloydSteinbergEffect.Properties.Resources.Icon) {
        }

        /// <summary>
        /// Each region of interest is dithered on its own, so no error carries from one rectangle
        /// into the next.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, System.Drawing.Rectangle[] rois, int startIndex, int length) {
            for (int i = startIndex; i < startIndex + length; i++) {
                System.Drawing.Rectangle rect = rois[i];
                Render(dstArgs.Surface, srcArgs.Surface, rect);
            }
        }

        /// <summary>
        /// The cache starts with all-zero errors, so the first row of each rectangle gets no error
        /// from above.
        /// </summary>
        private unsafe void Render(Surface dst, Surface src, System.Drawing.Rectangle rect) {
            // create the color error cache for the current render area to hold the used cells for subsequent renderings
            var cache = new ColorErrorCache(rect.Width);
            // zero error used for neighbours that lie outside the current row
            var noError = new ColorError();

            // for each pixel in the area to be changed
            for (int y = rect.Top; y < rect.Bottom; y++) {
                // Pointers are taken again for each row because rows need not be adjacent in
                // memory.
                var srcPtr = src.GetPointAddress(rect.Left, y);
                var dstPtr = dst.GetPointAddress(rect.Left, y);
                for (int x = rect.Left; x < rect.Right; x++) {

                    // get the original color
                    var originalColor = *srcPtr;

                    // calculate the transformed color by summing it with the color errors in the wikipedia matrix
                    var transformedColor = AddColorErrors(originalColor, x == rect.Right - 1 ? noError : cache[rect.Width - 2], cache[rect.Width - 1], x == rect.Left ? noError : cache[rect.Width], x == rect.Left ? noError : cache[0]);

                    // apply threshold
                    var newColor = ApplyThreshold(transformedColor);

                    // and calculate the delta
                    var delta = GetColorError(transformedColor, newColor);

                    // then push the result to the first cell of the cache to forget the last oldest cell error, resulting in the used "window"
                    // moving one to the right
                    cache.Push(delta);

                    // finally set the pixel in the destination image
                    *dstPtr = newColor;
                    // Pointer arithmetic on ColorBgra moves one whole pixel per step.
                    srcPtr++;
                    dstPtr++;
                }
            }
        }

        private ColorBgra ApplyThreshold(ColorBgra original) {
            // calculate the current intensity of the color
            var intensity = original.GetIntensity();

            // if it is more than 0.5 set it to white, otherwise to black
            if (intensity > 0.5) {
                return ColorBgra.White;
            }
            return ColorBgra.Black;
        }

        /// <summary>
        /// The error is taken from the clamped transformed colour, so each channel lies within
        /// -255..255.
        /// </summary>
        private ColorError GetColorError(ColorBgra first, ColorBgra second) {
            // calculate the delta in all 3 channels
            return new ColorError(first.B - second.B, first.G - second.G, first.R - second.R);
        }

        /// <summary>
        /// The weights 1, 5, 3 and 7 add up to 16, so shifting right by 4 divides by 16. For
        /// example, a left error of 16 adds 7*16 &gt;&gt; 4 = 7. The shift rounds negative sums
        /// down, so -1 gives -1, not 0.
        /// </summary>
        private ColorBgra AddColorErrors(ColorBgra orgColor, ColorError topright, ColorError top, ColorError topleft, ColorError last) {
            // sum color and errors together

            var b = orgColor.B + ((topleft.B + (top.B * 5) + (topright.B * 3) + (last.B * 7)) >> 4);
            var g = orgColor.G + ((topleft.G + (top.G * 5) + (topright.G * 3) + (last.G * 7)) >> 4);
            var r = orgColor.R + ((topleft.R + (top.R * 5) + (topright.R * 3) + (last.R * 7)) >> 4);

            // The sum can fall outside 0..255, so it is clamped. Alpha is always set to opaque.
            return ColorBgra.FromBgraClamped(b,g,r,255);
        }


        private class ColorError {

            private int b;
            private int g;
            private int r;

            public ColorError() {
                this.b = 0;
                this.g = 0;
                this.r = 0;
            }

            public ColorError(int b, int g, int r) {
                this.b = b;
                this.g = g;
                this.r = r;
            }

            public int B {
                get {
                    return this.b;
                }
            }

            public int G {
                get {
                    return this.g;
                }
            }

            public int R {
                get {
                    return this.r;
                }
            }
        }

        /// <summary>
        /// This is a ring of width+1 errors. Offset 0 is the pixel just written and offset k is the
        /// one written k pushes earlier. For pixel p, offset width-1 is therefore p-width (directly
        /// above), width-2 is the pixel above-right and width is the pixel above-left.
        /// </summary>
        private class ColorErrorCache {
            private int size;
            private ColorError[] cache;
            private int currentPos;
            public ColorErrorCache(int size) {
                this.size = size;
                // One extra cell lets offset width still reach a distinct slot.
                this.cache = new ColorError[this.size + 1];
                for (int i = 0; i < this.size + 1; i++) {
                    this.cache[i] = new ColorError();
                }
            }

            public void Push(ColorError error) {
                this.currentPos = Wrap(currentPos + 1);
                this.cache[this.currentPos] = error;                
            }

            public ColorError this[int offset] {
                get {
                    // subtract offset from the currently last filled cell to get the cell which is wanted
                    var cell = Wrap(this.currentPos - offset);                    
                    return this.cache[cell];
                }
            }

            /// <summary>
            /// This only corrects values within one buffer length of the range, which is enough for
            /// Push and the offsets used.
            /// </summary>
            private int Wrap(int value) {                
                if (value < 0) {
                    return value + this.cache.Length;
                }

                if (value >= this.cache.Length) {
                    return value - this.cache.Length;
                }

                return value;
            }
        }

    }
}
