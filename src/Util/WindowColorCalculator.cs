using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;

namespace BingPaper.Util
{
    /// <summary>
    /// 윈도우 Glass 색상 계산 유틸리티
    /// </summary>
    static class WindowColorCalculator
    {
        #region Delegate Definition
        /// <summary>
        /// 픽셀 색상을 추출하는 콜백 함수 Prototype
        /// </summary>
        private delegate void ColorCallback(int x, int y,
                                            out byte r, out byte g,
                                            out byte b);
        #endregion

        #region Interface Definition
        /// <summary>
        /// Glass 색상 계산 알고리즘 함수
        /// </summary>
        private interface ICalculator
        {
            Color Calculate(ColorCallback callback, int width, int height);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Glass 색상을 계산하여 반환한다.
        /// 내부적으로 픽셀 중간 색상 합산을 이용한 계산방식을 이용한다.
        /// </summary>
        /// <param name="image">색상 계산을 할 Bitmap Image</param>
        /// <returns>계산한 Glass 색상</returns>
        public static Color Calculate(Image image)
        {
            // Any format other than 24bpp yields black, because GetColor assumes three bytes per
            // pixel.
            if (image.PixelFormat != PixelFormat.Format24bppRgb)
            {
                Console.Error.WriteLine("Only 24bit color supported");
                return Color.Black;
            }

            Bitmap bitmap = image as Bitmap;
            // This tests image, not bitmap, so a non-Bitmap image passes and bitmap is null below.
            if (image == null)
            {
                Console.Error.WriteLine("Not a bitmap.");
                return Color.Black;
            }

            // The tint is the average of a 50x50 square at the centre, clipped to the image.
            return Calculate(bitmap, new PickCenterCalculator(50));
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Glass 색상을 계산하여 반환한다.
        /// </summary>
        /// <param name="bitmap">색상 계산을 할 Bitmap Image</param>
        /// <param name="calculator">계산에 이용할 계산 알고리즘</param>
        /// <returns>계산한 Glass 색상</returns>
        private static Color Calculate(Bitmap bitmap, ICalculator calculator)
        {
            // LockBits gives direct access to pixel memory; it must be released by UnlockBits in
            // the finally block even when the calculator throws.
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0,
                                                            bitmap.Width, bitmap.Height),
                                              ImageLockMode.ReadOnly,
                                              bitmap.PixelFormat);

            try
            {
                ColorRetriver retriver = new ColorRetriver(data);
                return calculator.Calculate(new ColorCallback(retriver.GetColor),
                                            bitmap.Width, bitmap.Height);
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }
        #endregion

        #region Inner Classes
        private class ColorRetriver
        {
            private BitmapData _data;

            public ColorRetriver(BitmapData data)
            {
                _data = data;
            }

            /// <summary>
            /// Reads one pixel as B, G, R bytes, the memory order of 24bpp GDI+ data. Rows are
            /// Stride bytes apart, which can be more than width*3 because of padding.
            /// </summary>
            public unsafe void GetColor(int x, int y, out byte r, out byte g, out byte b)
            {
                byte* ptr = (byte*)_data.Scan0;

                ptr += _data.Stride * y; //Height position
                ptr += x * 3; //Width Position

                b = *ptr++; //Blue
                g = *ptr++; //Green
                r = *ptr;   //Red
            }
        }

        /// <summary>
        /// 이미지의 픽셀 색상을 평균내어 색상을 계산하는 알고리즘
        /// </summary>
        private class AverageCalculator : ICalculator
        {
            #region ICalculator Members

            /// <summary>
            /// Averages every pixel; a zero width or height makes count zero and the division
            /// throws.
            /// </summary>
            public Color Calculate(ColorCallback callback, int width, int height)
            {
                ulong sumRed = 0;
                ulong sumBlue = 0;
                ulong sumGreen = 0;
                byte r, g, b;

                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        callback(x, y, out r, out g, out b);
                        sumRed += r;
                        sumBlue += b;
                        sumGreen += g;
                    }
                }

                //Create new Color
                ulong count = (ulong)(width * height);
                return Color.FromArgb((int)(sumRed / count),
                                      (int)(sumGreen / count),
                                      (int)(sumBlue / count));
            }

            #endregion
        }

        /// <summary>
        /// 이미지의 중심에서 주어진 픽셀만큼 정사각형 영역을 만들어
        /// 그 영역안에서 픽셀 색상을 평균내어 색상을 계산하는 알고리즘
        /// </summary>
        private class PickCenterCalculator : ICalculator
        {
            /// <summary>
            /// Side of the square in pixels; non-positive values fall back to 10.
            /// </summary>
            private int _sideLength = 0;

            public PickCenterCalculator()
                : this(10)
            {
            }

            public PickCenterCalculator(int sideLength)
            {
                if (sideLength <= 0)
                {
                    sideLength = 10;
                }

                _sideLength = sideLength;
            }

            public Color Calculate(ColorCallback callback, int width, int height)
            {
                //Determine Area
                int left = (width - _sideLength) / 2;
                // For example, width 1920 and side 50 give left 935 and right 985.
                int right = left + _sideLength;
                left = left > 0 ? left : 0;
                // When the square is wider than the image, the right edge is clamped to width,
                // which the loop excludes.
                right = right < width ? right : width;

                int top = (height - _sideLength) / 2;
                int bottom = top + _sideLength;
                top = top > 0 ? top : 0;
                bottom = bottom < height ? bottom : height;

                //Calculate average color
                ulong size = (ulong)Math.Max((right - left) * (bottom - top), 1);
                ulong sumRed = 0;
                ulong sumBlue = 0;
                ulong sumGreen = 0;

                byte r, g, b;

                for (int y = top; y < bottom; y++)
                {
                    for (int x = left; x < right; x++)
                    {
                        callback(x, y, out r, out g, out b);
                        sumRed += r;
                        sumBlue += b;
                        sumGreen += g;
                    }
                }

                //Create new Color
                return Color.FromArgb((int)(sumRed / size),
                                      (int)(sumGreen / size),
                                      (int)(sumBlue / size));
            }
        }
        #endregion
    }
}
