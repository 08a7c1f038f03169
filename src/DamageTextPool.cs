/*
 * Reuses DamageTextObject instances by reactivating inactive ones, and creates new ones under a
 * parent only while the list is below maxCount. A coroutine started in OnEnable, or restarted when
 * Interval changes, destroys inactive entries above prepareCount every interval seconds, and
 * OnDisable stops it. A static helper finds or creates a shared "ObjectPool" GameObject and
 * returns a Pool whose prefab matches, adding one if none does.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;

public class DamageTextPool : MonoBehaviour
{
    /// <summary>
    /// Shared by every DamageTextPool; GetObjectPool fills it lazily and OnDestroy may clear it.
    /// </summary>
    private static GameObject poolAttachedObject = null;

    public DamageTextObject textPrefab;
    public int prepareCount;
    public int maxCount = 100;
    [SerializeField]
    private int interval = 1;

    public int Interval
    {
        get { return interval; }
        set
        {
            if (interval != value)
            {
                interval = value;

                // Stopping first keeps only one trimming loop running, and a value of zero or less
                // leaves trimming off.
                StopAllCoroutines();
                if (interval > 0)
                {
                    StartCoroutine(RemoveObjectCheck());
                }
            }
        }
    }

    //Pooling
    private List<DamageTextObject> pooledObjectList = new List<DamageTextObject>();

    private void OnEnable()
    {
        if (interval > 0)
        {
            StartCoroutine(RemoveObjectCheck());
        }
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }

    //破棄される時にPoolのオブジェクトを破棄したい
    public void OnDestroy()
    {
        if (poolAttachedObject == null)
        {
            return;
        }

        //Poolが一つの時だけ参照を外す。
        if (poolAttachedObject.GetComponents<Pool>().Length == 1)
        {
            poolAttachedObject = null;
        }
        
        pooledObjectList.RemoveAll(obj => obj == null);

        foreach (var obj in pooledObjectList)
        {
            Destroy(obj.gameObject);
        }

        pooledObjectList.Clear();
    }

    //プールからインスタンスを取得する。
    public DamageTextObject GetInstance()
    {
        return GetInstance(transform);
    }

    //プールからインスタンスを取得する。足りなければ親の下に新しく作る。
    public DamageTextObject GetInstance(Transform parent)
    {
        // Entries destroyed elsewhere compare equal to null in Unity, so they are dropped before
        // activeSelf is read.
        pooledObjectList.RemoveAll(obj => obj == null);

        foreach (var obj in pooledObjectList)
        {
            if (!obj.gameObject.activeSelf)
            {
                obj.gameObject.SetActive(true);

                return obj;
            }
        }

        // With maxCount 100 and all 100 entries active, the result is null, which callers must
        // handle.
        if (pooledObjectList.Count < maxCount)
        {
            //Instantiateでプールする
            //親を指定する。
            var instance = Instantiate(textPrefab, parent);
            instance.gameObject.SetActive(true);
            pooledObjectList.Add(instance);
            return instance;
        }
        else
        {
            return null;
        }
    }

    IEnumerator RemoveObjectCheck()
    {
        while (true)
        {
            RemoveObject(prepareCount);
            // The first trim runs at once, then again every interval seconds.
            yield return new WaitForSeconds(interval);
        }
    }
    
    public void RemoveObject(int max)
    { 
        // As in GetInstance, entries destroyed elsewhere are dropped before activeSelf is read.
        pooledObjectList.RemoveAll(obj => obj == null);

        if (pooledObjectList.Count > max)
        {
            // With 12 entries and max 5, up to 7 inactive entries go; active ones are skipped, so
            // fewer may be removed.
            var removeCount = pooledObjectList.Count - max;

            // Iterating a copy lets entries be removed from the list inside the loop.
            foreach (var obj in pooledObjectList.ToArray())
            {
                if (removeCount == 0)
                {
                    break;
                }

                if (!obj.gameObject.activeSelf)
                {
                    pooledObjectList.Remove(obj);
                    Destroy(obj.gameObject);

                    removeCount--;
                }
            }
        }
    }

    public static Pool GetObjectPool(GameObject obj)
    {
        if (poolAttachedObject == null)
        {
            poolAttachedObject = GameObject.Find("ObjectPool");
            //ObjectPoolに何も見つけられなかったら、新しく作る。
            if (poolAttachedObject == null)
            {
                poolAttachedObject = new GameObject("ObjectPool");
            }
        }

        //オブジェクトをつけていないか調べる。
        foreach (var pool in poolAttachedObject.GetComponents<Pool>())
        {
            if (pool.prefab == obj)
            {
                return pool;
            }
        }

        //他のシーンに行っても、オブジェクトプールを使いたい時。
        foreach (var pool in FindObjectsOfType<Pool>())
        {
            // Also matches Pool components on other objects in loaded scenes, not only those on
            // the holder.
            if (pool.prefab == obj)
            {
                return pool;
            }
        }

        var newPool = poolAttachedObject.AddComponent<Pool>();

        newPool.prefab = obj;

        return newPool;
    }
}
