// Stand-in for the Umeng analytics SDK (Umeng): prints each event instead of sending it.
using System;

namespace Umeng
{
    public static class Analytics
    {
        public static void Event(string eventId) { Console.WriteLine("Umeng: Event " + eventId); }
    }

    public static class GA
    {
        public enum BonusSource { Source1 = 1, Source2, Source3 }

        public static void StartLevel(string level) { Console.WriteLine("Umeng: StartLevel " + level); }
        public static void FinishLevel(string level) { Console.WriteLine("Umeng: FinishLevel " + level); }
        public static void FailLevel(string level) { Console.WriteLine("Umeng: FailLevel " + level); }
        public static void Buy(string item, int amount, double price) { Console.WriteLine("Umeng: Buy " + item + " x" + amount + " for " + price); }
        public static void Use(string item, int amount, double price) { Console.WriteLine("Umeng: Use " + item + " x" + amount + " for " + price); }
        public static void Bonus(double coin, BonusSource source) { Console.WriteLine("Umeng: Bonus " + coin + " from " + source); }
    }
}
