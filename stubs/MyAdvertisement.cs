// Stand-in for the outside ad plug-in: prints which ad it would show.
using System;

public static class MyAdvertisement
{
    public static void ShowFullNormal() { Console.WriteLine("Ad: full-screen"); }
    public static void ShowBanner() { Console.WriteLine("Ad: banner shown"); }
    public static void HideBanner() { Console.WriteLine("Ad: banner hidden"); }
}
