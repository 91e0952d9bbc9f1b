// The web servers the game asks, registered as the engine stand-in's servers: the ranking and promotion stand-ins.
using UnityEngine;

public static class Servers
{
    public static void Register()
    {
        Host.RegisterServer("ranking.example", new RankingServer().Handle);
        var promotion = new PromotionServer();
        foreach (var host in new[] { "gifts.example", "www.gamepromo.example", "www.studio.example" })
            Host.RegisterServer(host, promotion.Handle);
    }
}
