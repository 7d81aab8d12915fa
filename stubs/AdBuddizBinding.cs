// Stand-in of the AdBuddiz ad SDK's binding: it shows no ad and only says that one was asked for.
using System;

public class AdBuddizBinding
{
    public static void ShowAd() {
        Console.WriteLine("ad asked for (AdBuddiz stand-in: none shown)");
    }
}
