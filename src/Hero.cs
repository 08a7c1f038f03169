/*
 * Publishes the map's hero in s_hero during Awake so other scripts can move it.
 */
using UnityEngine;

/// <summary>
/// マップ上の主人公クラス
/// </summary>
public class Hero : MonoBehaviour
{
    public static Hero s_hero;

    public TouchPoint touchPoint;

    void Awake()
    {
        s_hero = this;
    }
}
