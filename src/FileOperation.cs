/*
 * Saves captured images to disk. GridToBitmap renders a laid-out Grid into a bitmap.
 * BitmapSourceMix can place two bitmaps side by side through GDI+. CreateFile encodes an image as
 * PNG, or as BMP when IsBitmapEncoder is set, and GetFullPath picks the matching extension.
 * SaveImage first ensures the folder tree exists under SaveFolderName and then writes the file.
 * GetFullPath builds its paths under Documents\PokemonPartyCapture instead.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using PokemonPartyCapture.Properties;

namespace PokemonPartyCapture
{
    public sealed class FileOperation
    {
        /// <summary>
        /// Returns null when the grid has not been laid out yet, because its actual size is then
        /// zero. Measure and Arrange run at the current size so the visual is up to date before
        /// rendering. Rendering at 96 DPI gives one pixel per device-independent unit, and
        /// fractional sizes are truncated, so 300.7 becomes 300 pixels.
        /// </summary>
        public static RenderTargetBitmap GridToBitmap(Grid grid)
        {
            System.Windows.Size requiredSize = new System.Windows.Size(grid.ActualWidth, grid.ActualHeight);

            if (requiredSize.Width <= 0 || requiredSize.Height <= 0) return null;

            grid.Measure(requiredSize);
            grid.Arrange(new Rect(requiredSize));

            RenderTargetBitmap rtb = new RenderTargetBitmap((int)requiredSize.Width, (int)requiredSize.Height, 96, 96, PixelFormats.Pbgra32);
            rtb.Render(grid);

            return rtb;
        }

        /// <summary>
        /// A null image writes nothing and raises no error. FileMode.Create replaces any existing
        /// file at the path.
        /// </summary>
        public static void CreateFile(BitmapSource bitmapImage, string fullPath)
        {
            if (bitmapImage == null) return;

            using (var fileStream = new FileStream(fullPath, FileMode.Create))
            {
                BitmapEncoder encoder = new PngBitmapEncoder();
                // This uses the same setting GetFullPath reads, so a default extension matches the
                // encoder.
                if (Settings.Default.IsBitmapEncoder) encoder = new BmpBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmapImage));
                encoder.Save(fileStream);
            }
        }

        /// <summary>
        /// CreateDirectory also creates any missing parent folders, and the Exists checks let
        /// repeated calls do nothing.
        /// </summary>
        public static void CreateFolders()
        {
            if (!Directory.Exists(Settings.Default.SaveFolderName)) Directory.CreateDirectory(Settings.Default.SaveFolderName);
            if (!Directory.Exists(Settings.Default.SaveFolderName + "\\" + Resources.StringEnemyParty)) Directory.CreateDirectory(Settings.Default.SaveFolderName + "\\" + Resources.StringEnemyParty);
            if (!Directory.Exists(Settings.Default.SaveFolderName + "\\" + Resources.StringMyParty)) Directory.CreateDirectory(Settings.Default.SaveFolderName + "\\" + Resources.StringMyParty);
            if (!Directory.Exists(Settings.Default.SaveFolderName + "\\" + Resources.StringBattleResult)) Directory.CreateDirectory(Settings.Default.SaveFolderName + "\\" + Resources.StringBattleResult);
            if (!Directory.Exists(Settings.Default.SaveFolderName + "\\temp")) Directory.CreateDirectory(Settings.Default.SaveFolderName + "\\temp");
        }

        /// <summary>
        /// Copies the WPF pixels into a GDI+ bitmap with premultiplied 32-bit ARGB, the same layout
        /// as the Pbgra32 output of GridToBitmap. Int32Rect.Empty copies the whole source, into a
        /// buffer of Height times Stride bytes.
        /// </summary>
        private static Bitmap GetBitmap(BitmapSource source)
        {
            if (source == null) return null;

            //Bitmapオブジェクトを作成する
            var bmp = new Bitmap(source.PixelWidth, source.PixelHeight, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            var data = bmp.LockBits(
                new Rectangle(System.Drawing.Point.Empty, bmp.Size), 
                ImageLockMode.WriteOnly,
                System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            source.CopyPixels(Int32Rect.Empty, data.Scan0, data.Height * data.Stride, data.Stride);
            bmp.UnlockBits(data);

            return bmp;
        }

        public static string GetTime()
        {
            // Fields are not zero-padded, so a single-digit month or minute takes one character.
            // Two saves in the same second get the same name and the second overwrites the first.
            // All fields come from one reading of the clock.
            var now = DateTime.Now;
            return now.Year.ToString() + "-" +
                now.Month.ToString() + "-" +
                now.Day.ToString() + "-" +
                now.Hour.ToString() + "-" +
                now.Minute.ToString() + "-" +
                now.Second.ToString();
        }

        /// <summary>
        /// When given, an extension must include its dot. For example, folder "temp", file name "a"
        /// and PNG mode give Documents\PokemonPartyCapture\temp\a.png. Without a file name, the
        /// timestamp from GetTime is used.
        /// </summary>
        public static string GetFullPath(string folder, string fileName = null, string extension = null)
        {
            string rootFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\PokemonPartyCapture";
            if (extension == null)
            {
                extension = ".png";
                if (Settings.Default.IsBitmapEncoder) extension = ".bmp";
            }
            string str = rootFolder + "\\" + folder + "\\";
            if (fileName != null) str += fileName + extension;
            else str += GetTime() + extension;
            return str;
        }

        public static void SaveImage(BitmapSource bitmapImage, string fullPath)
        {
            CreateFolders();
            CreateFile(bitmapImage, fullPath);
        }

        /// <summary>
        /// Only the side-by-side layout is used here. If either image is null the composite is
        /// null, and no file is written.
        /// </summary>
        public static void SaveImage(BitmapSource bitmapImage1, BitmapSource bitmapImage2, string fullPath)
        {
            CreateFolders();
            CreateFile(BitmapSourceMix(bitmapImage1, bitmapImage2, true), fullPath);
        }

        // 異なるビットマップソースを合成する
        public static BitmapImage BitmapSourceMix(BitmapSource bitmapSource1, BitmapSource bitmapSource2, bool sideFlg)
        {
            Bitmap bitmap1 = GetBitmap(bitmapSource1);
            Bitmap bitmap2 = GetBitmap(bitmapSource2);

            if (bitmap1 == null || bitmap2 == null) return null;
            double bitmapHeight = bitmapSource1.Height;
            double bitmapWidth = bitmapSource1.Width;
            // Side by side, the width is the sum and the height is the larger of the two. For
            // 400x300 and 200x500 this gives a 600x500 canvas. Otherwise the canvas takes the
            // first image's size.
            if (sideFlg)
            {
                if (bitmapHeight < bitmapSource2.Height) bitmapHeight = bitmapSource2.Height;
                bitmapWidth = bitmapSource1.Width + bitmapSource2.Width;
            }
            // The two GDI+ copies are released once they are drawn into the composite.
            using (bitmap1)
            using (bitmap2)
            using (var compositeBitmap = new Bitmap((int)bitmapWidth, (int)bitmapHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            using (var g = Graphics.FromImage(compositeBitmap))
            {
                // The second image sits at the left edge, and the first is shifted right by the
                // second's width. Without sideFlg both are drawn at the origin, with the second on
                // top.
                if (sideFlg) g.DrawImage(bitmap1, (int)bitmapSource2.Width, 0);
                else g.DrawImage(bitmap1, 0, 0);
                g.DrawImage(bitmap2, 0, 0);
                // The composite goes through an in-memory BMP so that WPF can load it. The
                // position is rewound so decoding starts at the first byte. The stream is not
                // disposed here, because the returned image takes its pixels from it.
                MemoryStream ms = new MemoryStream();
                compositeBitmap.Save(ms, ImageFormat.Bmp);
                ms.Position = 0;

                // WPF使用
                BitmapImage bmpImage = new BitmapImage();
                bmpImage.BeginInit();
                bmpImage.StreamSource = ms;
                bmpImage.EndInit();
                return bmpImage;
            }
        }
    }
}
