/*
 * Singleton front for four PathologicalGames spawn pools, which are looked up by name in Start. It
 * spawns fixed prefabs by name from the effect, search-item and minimap pools and despawns
 * transforms back into them. The action-log pool is only despawned into here.
 */
using UnityEngine;

using PathologicalGames;

public class PoolObjManager : MonoBehaviourInstance<PoolObjManager>
{
    SpawnPool ActionLogPool;
    SpawnPool SearchItemPool;
    private SpawnPool MiniMapPool;
    SpawnPool EffectPool;
    // Use this for initialization
    void Start()
    {
        // The pools must be registered with PoolManager under these names. Calls made before
        // Start runs find the pools null.
        ActionLogPool = PoolManager.Pools["PoolActionLog"];
        SearchItemPool = PoolManager.Pools["PoolSearchItem"];
        MiniMapPool = PoolManager.Pools["PoolMiniMap"];
        EffectPool = PoolManager.Pools["PoolEffect"];
    }

    public Transform GetEffectPrefab()
    {
        // Spawns the prefab named "EffectObj". Return the transform with DespawnEffectPrefab so it
        // goes back to the same pool.
        return EffectPool.Spawn("EffectObj");
    }

    public Transform GetNewSearchItem()
    {
        return SearchItemPool.Spawn("SearchItem");
    }

    public Transform GetMiniMapPrefab()
    {
        return MiniMapPool.Spawn("FieldMapSkillIcon");
    }

    public void DespawnActionLog(Transform _Target)
    {
        ActionLogPool.Despawn(_Target);
    }

    public void DespawnMiniMapPrefab(Transform _Target)
    {
        MiniMapPool.Despawn(_Target);
    }

    public void DespawnEffectPrefab(Transform _Target)
    {
        EffectPool.Despawn(_Target);
    }

    public void DespawnAllSearchItem()
    {
        // Returns every spawned search item to its pool in one call.
        SearchItemPool.DespawnAll();
    }

    public void DespawnSearchItem(Transform _Target)
    {
        SearchItemPool.Despawn(_Target);
    }

}
