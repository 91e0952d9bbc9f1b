// Stand-in for Unity IAP (UnityEngine.Purchasing): there is no billing service on this machine, so every purchase ends unpaid unless a test sets TestPays.
using System;

namespace UnityEngine.Purchasing
{
    public static class Store
    {
        // Set only by a test, to see what the game grants once a purchase is paid.
        public static bool TestPays;

        public static void Buy(string productId, Action<string> onPaid, Action<string, string> onFailed)
        {
            Console.WriteLine("Store: buy " + productId);
            if (TestPays) onPaid(productId);
            else onFailed(productId, "no billing service on this machine");
        }
    }
}
