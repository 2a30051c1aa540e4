/*
 * Loads bitmap images from paths resolved against the process's current working directory. The
 * colorizing variant passes only the name to the plain loader.
 */
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace FreeGoo.WpfRenderer
{
    public static class BitmapImageUtils
    {
        public static BitmapImage LoadBitmapImage(string imageName)
        {
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            // The trailing slash makes the working directory the base folder; without it the last
            // directory segment would be replaced by imageName during resolution.
            bitmapImage.UriSource = new Uri( new Uri( Directory.GetCurrentDirectory() + "/" ), imageName);
            bitmapImage.EndInit();

            return bitmapImage;
        }

        public static BitmapImage LoadAndColorizeBitmapImage(string imageName, Color color)
        {
            return LoadBitmapImage(imageName);
        }
    }
}
