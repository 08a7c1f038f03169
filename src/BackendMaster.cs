/*
 * Keeps the newest instance in a static field, and on Awake stores the server's current time,
 * truncated to int, in its user data.
 */
using UnityEngine;

/// <summary>
/// バックエンドマスタークラス
/// <para>サーバーの時刻を取得し、スキルの待機時間を再起動後も残す</para>
/// </summary>
public class BackendMaster : MonoBehaviour
{
    public static BackendMaster s_BackEndMaster;

    /// <summary>
    /// ユーザーデータ
    /// </summary>
    [HideInInspector]
    public UserData userData = new UserData();

    void Awake()
    {
        s_BackEndMaster = this;
        // サーバーの現在時刻を取得
        userData.nowtime = (int)GameServerClock.Now();
    }
}
