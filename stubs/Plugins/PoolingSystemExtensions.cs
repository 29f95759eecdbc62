// Stand-in for the "Advanced Pooling System" plug-in's extension: DestroyAPS gives an object back to its pool.
using UnityEngine;

public static class PoolingSystemExtensions
{
    public static void DestroyAPS(this GameObject go)
    {
        go.SetActive(false);
    }
}
