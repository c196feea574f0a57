/*
 * Builds and edits a square greyscale mask in two bitmaps: bmp is the working mask that every
 * drawing method writes to, and bmp2 is a base image that the transmission methods read through
 * its green channel. The constructor starts with a 129-pixel white image cut to a disc. Shape
 * methods (circles, straight and diagonal arms) paint black or BlueViolet pixels onto bmp. NoMask,
 * Cos, halfJ1 and halfApodizing compute a per-pixel grey level from the radius, blend it with the
 * base value through layerAdd, and black out everything outside radius rr. The field rr carries
 * the pupil radius from the sizing and circle methods to those transmission methods.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace smask
{
	/// <summary>
	/// マスク画像クラス
	/// </summary>
	public class cMask
    {
        // properties

        /// <summary>
        /// 白黒画像を管理する bitmap 型変数
        /// </summary>
        private System.Drawing.Bitmap bmp;

        /// <summary>
        /// 重ねるための画像を管理する bitmap 型変数
        /// </summary>
        private System.Drawing.Bitmap bmp2;

        /// <summary>
        /// 瞳孔半径用の整数型変数
        /// </summary>
        private int rr;

        // Constructor
        public cMask()
        {            
            int n = 129;
            // The value set here does not last: clearAll(129) sets rr to 64 and circleMasking(63)
            // sets it back to 63, which is what the object starts with.
            rr = n / 2 - 1;

            clearAll(n);
            circleMasking(n / 2 - 1);
        }

        // Methods

        /// <summary>
        /// bitmap 型変数プロパティ
        /// </summary>
        public Bitmap bitmap
        {
            get {return bmp;}
            // Both fields then hold the same Bitmap instance, so drawing on bmp also changes bmp2
            // until clearBase, clearAll or resize creates separate bitmaps.
            set{bmp = value; bmp2 = value;}
        }
        /// <summary>
        /// bitmap 型変数プロパティ
        /// </summary>
        public Bitmap backbitmap
        {
            get {return bmp2;}
            set{bmp2 = value;}
        }

        /// <summary>
        /// 画素値 c,d をレイヤー重ねしたものを返す
        /// </summary>
        /// <param name="iLayerMode">整数型変数iLayerMode</param>
        /// <param name="c">整数型変数c</param>
        /// <param name="d">整数型変数d</param>
        public int layerAdd(int iLayerMode, int c, int d)
        { 
            // Mode 1 averages the two values, mode 2 multiplies them scaled by 256, and any other
            // mode returns d alone without clamping. For example, c=200 and d=100 give 150 in mode
            // 1 and 20000/256 = 78 in mode 2.
            if(iLayerMode == 1)
            {
                int e = (c + d)/2;
                if (e < 0 ){e = 0;}
                else if(e > 255){e = 255;}
                return e;
            }
            else if(iLayerMode ==2)
            {
                int e = c*d/256;
                if (e < 0 ){e = 0;}
                else if(e > 255){e = 255;}
                return e;
            }
            else {return d;}
        }

        /// <summary>
        /// bmp 画像を bmp2 に戻す
        /// </summary>
        public void clearBase()
        {
            // The Bitmap(Image) constructor makes a new bitmap from bmp2, so bmp no longer shares
            // its pixels with the base.
            bmp = new Bitmap(bmp2);
        }

        /// <summary>
        /// bmp,bmp2 共に白い画像を作る
        /// </summary>
        /// <param name="pixelSize">整数型変数pixelSize</param>
        public void clearAll(int pixelSize)
        {
            bmp = new Bitmap(pixelSize, pixelSize);
            bmp2 = new Bitmap(pixelSize, pixelSize);

            for (int j = 0; j < bmp.Height; j++)
            {
                for (int i = 0; i < bmp.Width; i++)
                {
                    bmp.SetPixel(i, j, Color.White);
                    bmp2.SetPixel(i, j, Color.White);
                }
            }
            // rr follows the new size (64 for 129 pixels), so call circleMasking afterwards if a
            // different radius is wanted.
            rr = pixelSize/2;
        }

        /// <summary>
        /// bmp,bmp2 のサイズを変える
        /// </summary>
        /// <param name="pixelSize">整数型変数pixelSize</param>
        public void resize(int pixelSize)
        {
            // Both images are rescaled with interpolation rather than redrawn, so edges that were
            // pure black or white may come out grey.
            bmp = new Bitmap(bmp, pixelSize, pixelSize);
            bmp2 = new Bitmap(bmp2, pixelSize, pixelSize);
            rr = pixelSize/2;
        }
        
        /// <summary>
        /// 円抜き
        /// </summary>
        /// <param name="r">整数型変数r</param>
        public void circleMasking(int r)
        {
            // The test below subtracts a further 1, so the effective centre is (Width/2,
            // Height/2), which is (64,64) for 129 pixels and matches the n/2 offset used by the
            // transmission methods.
            int cx = bmp.Width / 2 - 1;
            int cy = bmp.Height / 2 - 1;
            // With r equal to 0, nothing is masked and rr keeps its old value.
            if (r != 0)
            {
                rr = r;
                for (int i = 0; i < bmp.Height; i++)
                {
                    for (int j = 0; j < bmp.Width; j++)
                    {
                        // Strictly greater than r², so pixels exactly at radius r stay as they
                        // were. Only pixels outside the disc are blackened, and pixels inside are
                        // not reset to white.
                        if((j - cx - 1) * (j - cx - 1) + (i - cy - 1) * (i - cy - 1) > r * r)
                        {
                            bmp.SetPixel(j, i, Color.Black);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 円付き
        /// </summary>
        /// <param name="r">整数型変数r</param>
        public void circleSubMasking(int r)
        {
            int cx = bmp.Width / 2 - 1;
            int cy = bmp.Height / 2 - 1;
            for (int i = 0; i < bmp.Height; i++)
            {
                for (int j = 0; j < bmp.Width; j++)
                {
                    // Blackens the inside of the disc instead of the outside, and does not change
                    // rr.
                    if((j - cx - 1) * (j - cx - 1) + (i - cy - 1) * (i - cy - 1) < r * r)
                    {
                        bmp.SetPixel(j, i, Color.Black);
                    }
                }
            }
        }

        /// <summary>
        /// 垂直マスク
        /// </summary>
        /// <param name="width">整数型変数width</param>
        public void vArm(int width)
        {
            int cx = bmp.Width / 2;
            for (int i = 0; i < bmp.Height; i++)
            {
                // Covers the columns from cx-width/2 for width columns. With width 5 and 129
                // pixels these are columns 62 to 66, and an even width such as 4 gives 62 to 65.
                // The width must keep these columns inside the bitmap, because SetPixel throws for
                // any column outside it.
                for (int j = cx - width/2; j < cx - width/2 + width; j++)
                {
                    bmp.SetPixel(j, i, Color.Black);
                }
            }
        }

        public void halfVArm(int width)
        {
            int cx = bmp.Width / 2;
            // Only the rows above the centre row are painted, which gives an arm from the top edge
            // to the middle.
            for (int i = 0; i < bmp.Height / 2; i++)
            {
                for (int j = cx - width/2; j < cx - width/2 + width; j++)
                {
                    bmp.SetPixel(j, i, Color.Black);
                }
            }
        }
        
        public void hArm(int width)
        {
            int cy = bmp.Height / 2;
            // The horizontal version of vArm, using the same centring rule applied to rows.
            for (int i = cy - width/2; i < cy - width/2 + width; i++)
            {
                for (int j = 0; j < bmp.Width; j++)
                {
                    bmp.SetPixel(j, i, Color.Black);
                }
            }
        }

        public void halfHArm(int width)
        {
            int cy = bmp.Height / 2;
            for (int i = cy - width/2; i < cy - width/2 + width; i++)
            {
                // Only the left half of each band row is painted.
                for (int j = 0; j < bmp.Width / 2; j++)
                {
                    bmp.SetPixel(j, i, Color.Black);
                }
            }
        }

        /// <summary>
        /// 下三角マスク
        /// </summary>
        /// <param name="SpWidth">整数型変数SpWidth</param>
        public void triArmUnder(int SpWidth)
        {
            int n = bmp.Width;
            // Row y = n/2+i runs through the lower quarter of the image. Each row draws two
            // stripes, 2*SpWidth wide, at x = n/2 ± 2i, so the two arms move two pixels sideways
            // for every row down.
            for (int i = 0; i < (n / 4); i++)
            {
                for (int j = -SpWidth; j < SpWidth; j++)
                {
                    // Both stripe pixels are written only when both x positions lie inside the
                    // image. For example, with n=129, SpWidth=2 and i=10, row 74 gets columns 82
                    // to 85 and 42 to 45.
                    if(n / 2 + 2 * i + j > 0 && n / 2 + 2 * i + j < n && n / 2 - 2 * i + j >= 0 && n / 2 + 2 * i + j <= n)
                    {
                        bmp.SetPixel(n / 2 + 2 * i + j, i + n / 2, Color.Black);
                        bmp.SetPixel(n / 2 - 2 * i + j, i + n / 2, Color.Black);
                    }
                }
            }
        }

        /// <param name="SpWidth">整数型変数SpWidth</param>
        /// <param name="HakuLen">整数型変数HakuLen</param>
        public void triArmUnderHaku(int SpWidth, int HakuLen)
        {
            int cx = bmp.Width / 2;
      
            // Uses cx as the centre on both axes, so the bitmap is expected to be square. The arms
            // follow the same slope-2 paths as triArmUnder, but run over rows cx to 2cx-1.
            for (int i = 0; i < cx; i++)
            {
                for (int j = -SpWidth; j < SpWidth; j++)
                {
                int x1 = cx + 2 * i  +j;
                int x2 = cx - 2 * i  +j;
                int y1 = i + cx;
                int y2 = i + cx;
                    if(x2 > 0 && x1 < bmp.Width)
                    {
                        // Paints only the part of each arm at distance rr-HakuLen or more from the
                        // centre. For example, with rr=63, HakuLen=10 and j=0, the squared
                        // distance is 5i², which first reaches 53²=2809 at i=24.
                        if((x1 - cx) * (x1 - cx) + (y1 - cx) * (y1 - cx) >= (rr - HakuLen) * (rr - HakuLen))
                        {
                            bmp.SetPixel(x1, y1, Color.BlueViolet);
                        }
                        if((x2 - cx) * (x2 - cx) + (y2 - cx) * (y2 - cx) >= (rr - HakuLen) * (rr - HakuLen))
                        {
                            bmp.SetPixel(x2, y2, Color.BlueViolet);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// べすせる関数簡易1次
        /// </summary>
        /// <param name="x">浮動小数点型変数x</param>
        private double J1(double x)
        {
           // These are the first six terms of the power series of the Bessel function J1, sum of
           // (-1)^m (x/2)^(2m+1)/(m!(m+1)!). J1(3) evaluates to about 0.339.
           return x / 2 - (x * x * x)/16 + (x * x * x * x * x)/384 - (x * x * x * x * x * x * x)/18432 + (x * x * x * x * x * x * x * x * x)/1474560 - (x * x * x * x * x * x * x * x * x * x * x)/176947200;
        }

        /// <summary>
        /// ほぼしっかり透過領域
        /// </summary>
        /// <param name="iLayerMode">整数型変数iLayerMode</param>
        public void NoMask(int iLayerMode)
        {
            int n = bmp.Width;
            int c;
            int d;
            for (int i = -n/2; i < n - n/2; i++)
            {
                for (int j = -n/2; j < n - n/2; j++)
                {
                    c = bmp2.GetPixel(j + n/2, i + n/2).G;
                    // With d fixed at 255, the result is (c+255)/2 in mode 1, c*255/256 in mode 2,
                    // and 255 otherwise. Unlike the other transmission methods, nothing is clipped
                    // to the disc.
                    d = 255;
                    c = layerAdd(iLayerMode, c, d);
                    bmp.SetPixel(j + n/2, i + n/2, Color.FromArgb(c, c, c));
                }
            }
        }

        /// <summary>
        /// コサイン透過
        /// </summary>
        /// <param name="iLayerMode">整数型変数iLayerMode</param>
        public void Cos(int iLayerMode)
        {
            int n = bmp.Width;
            // The loops index pixels as offsets from (n/2, n/2), and Width is also used for the
            // height.
            double t = rr;
            int c;
            int d;
            for (int i = -n/2; i < n - n/2; i++)
            {
                for (int j = -n/2; j < n - n/2; j++)
                {
                    if(j * j + i * i < (t) * (t))
                    {
                        c = bmp2.GetPixel(j + n/2, i + n/2).G;
                        // Where the base is black, bmp keeps whatever it already holds, so shapes
                        // that were cut earlier survive inside the disc.
                        if(c != 0)
                        {
                            // The level falls from 254 at the centre to 0 at radius rr. Halfway
                            // out it is 254*cos(π/4) = 179.
                            d = (int)(254 * Math.Cos(Math.Sqrt(j * j + i * i) / t * Math.PI * 0.5));
                            c = layerAdd(iLayerMode, c, d);
                            bmp.SetPixel(j + n/2, i + n/2, Color.FromArgb(c, c, c));
                        }

                    }
                    else {bmp.SetPixel(j + n/2, i + n/2, Color.Black);}
                }
            }
        }
        
        /// <summary>
        /// 50%ベッセル 
        /// </summary>
        /// <param name="iLayerMode">整数型変数iLayerMode</param>
        /// <param name="a">整数型変数a</param>
        public void halfJ1(int iLayerMode, int a)
        {
            int n = bmp.Width;
            double t = rr;
            int c;
            int d;
            for (int i = -n/2; i < n - n/2; i++)
            {
                for (int j = -n/2; j < n - n/2; j++)
                {
                    if(j * j + i * i < (t) * (t))
                    {
                        c = bmp2.GetPixel(j + n/2, i + n/2).G;
                        if(c != 0)
                        {
                            double tmp;
                            // J1(x)/x tends to 1/2 as x approaches 0, giving 1020/4 = 255. The
                            // centre is set to that value directly to avoid dividing by zero.
                            if(j * j + i * i == 0)
                            {
                                tmp = 0;
                                d =255;
                            }
                            else
                            {
                                tmp = a/10.0 * Math.Sin(Math.Sqrt(j * j + i * i) / t * Math.PI / 2);
                                // This computes 255*(2J1(tmp)/tmp)². For example, with a=30 at the
                                // rim, tmp=3 and J1(3)/3 is about 0.113, which gives d=13.
                                d = (int)(1020 * (J1(tmp) / tmp) * (J1(tmp) / tmp));
                            }
                            c = layerAdd(iLayerMode, c, d);
                            bmp.SetPixel(j + n/2, i + n/2, Color.FromArgb(c, c, c));
                        }

                    }
                    else {bmp.SetPixel(j + n/2, i + n/2, Color.Black);}
                }
            }
        }

        /// <summary>
        /// 追加マスク
        /// </summary>
        /// <param name="iLayerMode">整数型変数iLayerMode</param>
        /// <param name="r1">整数型変数r1</param>
        /// <param name="t1">整数型変数t1</param>
        /// <param name="r2">整数型変数r2</param>
        /// <param name="t2">整数型変数t2</param>
        /// <param name="r3">整数型変数r3</param>
        /// <param name="t3">整数型変数t3</param>        
        public void halfApodizing(int iLayerMode, int r1, int t1, int r2, int t2, int r3, int t3)
        {
            int n = bmp.Width;
            double t = rr;
            int c;
            int d = 0;
            for (int i = -n/2; i < n - n/2; i++)
            {
                for (int j = -n/2; j < n - n/2; j++)
                {
                    if(j * j + i * i < (t) * (t))
                    {
                        c = bmp2.GetPixel(j + n/2, i + n/2).G;
                        if(c != 0)
                        {
                            // The zone boundaries are percentages of rr, computed in integer
                            // arithmetic: r1=30 with rr=63 gives 1890/100 = 18 pixels. The
                            // outermost zone is tested first, so r1 ≤ r2 ≤ r3 gives three nested
                            // rings.
                            if(Math.Sqrt(j * j + i * i) > r3 * rr / 100)
                            {
                                // A percentage of 100 gives 256, which is why the result is
                                // clamped again below.
                                d = t3 * 256/100;
                            }
                            else if(Math.Sqrt(j * j + i * i) > r2 * rr / 100)
                            {
                                d = t2 * 256/100;
                            }
                            else if(Math.Sqrt(j * j + i * i) > r1 * rr / 100)
                            {
                                d = t1 * 256/100;
                            }
                            else
                            {
                                d = 255;
                            }
                            c = layerAdd(iLayerMode, c, d);
                            // In modes other than 1 and 2, layerAdd returns d unclamped, and
                            // Color.FromArgb throws for 256.
                            if (c < 0 ){c = 0;}
                            else if(c > 255){c = 255;}
                            bmp.SetPixel(j + n/2, i + n/2, Color.FromArgb(c, c, c));
                        }
                    }
                    else {bmp.SetPixel(j + n/2, i + n/2, Color.Black);}
                }
            }
        }
    }
}
