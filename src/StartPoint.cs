using UnityEngine;

/// <summary>
/// 戦場のスタート地点クラス
/// </summary>
public class StartPoint : MonoBehaviour
{
    /// <summary>
    /// 主人公をスタート地点に置く
    /// </summary>
    public void SetPoint()
    {
        Hero.s_hero.transform.position = transform.position;
    }
}
