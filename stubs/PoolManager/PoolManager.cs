// Stand-in for PoolManager (PathologicalGames): the named spawn pools of the scene.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        // Every SpawnPool by its poolName, as each registered itself on Awake.
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";

        void Awake()
        {
            PoolManager.Pools[poolName] = this;
        }
    }

    // The settings of one prefab's pool.
    public class PrefabPool
    {
        public Transform prefab;

        public PrefabPool(Transform prefab)
        {
            this.prefab = prefab;
        }
    }
}
