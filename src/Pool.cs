/*
 * Keeps instances of one prefab under this object. GetInstance reactivates an idle (inactive)
 * instance, or makes a new one when all are in use; each handed-out instance goes idle again
 * after lifeTime seconds, so the same few are reused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Pool : MonoBehaviour
{
    public GameObject prefab;

    //表示してから非アクティブに戻すまでの秒数
    private float lifeTime = 0.5f;

    //Pooling
    private List<GameObject> pooledObjectList = new List<GameObject>();

    //プールからインスタンスを取得する。足りなければ自分の下に新しく作る。
    public GameObject GetInstance()
    {
        pooledObjectList.RemoveAll(obj => obj == null);

        foreach (var obj in pooledObjectList)
        {
            if (!obj.activeSelf)
            {
                obj.SetActive(true);
                StartCoroutine(SetIdle(obj));
                return obj;
            }
        }

        var instance = Instantiate(prefab, transform);
        instance.SetActive(true);
        pooledObjectList.Add(instance);
        StartCoroutine(SetIdle(instance));
        return instance;
    }

    IEnumerator SetIdle(GameObject obj)
    {
        yield return new WaitForSeconds(lifeTime);
        if (obj != null)
        {
            obj.SetActive(false);
        }
    }
}
