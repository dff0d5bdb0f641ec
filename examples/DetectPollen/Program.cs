// Example: finds the pollen outline at the centre of a slide image with RayBurner and saves the
// image with the outline drawn.
// Usage: DetectPollen <image> <output.png> [limitDark] [limitLight]
using System;
using System.Drawing;
using System.Drawing.Imaging;
using dorleNia.ImageProcessing;

namespace DetectPollen
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: DetectPollen <image> <output.png> [limitDark] [limitLight]");
                return 1;
            }
            int limitDark = args.Length > 2 ? int.Parse(args[2]) : 20;
            int limitLight = args.Length > 3 ? int.Parse(args[3]) : 120;

            double averageLight;
            Bitmap outline = new RayBurner(limitDark, limitLight).DoIt(new Bitmap(args[0]), out averageLight);
            outline.Save(args[1], ImageFormat.Png);
            Console.WriteLine("average light: " + averageLight.ToString("0.0"));
            return 0;
        }
    }
}
