using UnityEngine;

/// <summary>
/// シーン遷移しても消えないクラス
/// </summary>
public class DontDestroyObj : MonoBehaviour
{
    /// <summary>
    /// Awake : すべてのMonoBehaviourのStartより前に、最初のフレームより前に呼ばれます。
    /// </summary>
    void Awake()
    {
        // ゲームオブジェクト（ヒエラルキーにあるそれ自身）をシーン遷移しても消えないように
        DontDestroyOnLoad(this.gameObject);
    }
}
