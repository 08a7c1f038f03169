/*
 * Centers the main camera on the hero's x and y while keeping the camera's own z, so its depth
 * stays the same.
 */
using UnityEngine;

/// <summary>
/// 主人公のタッチポイントクラス
/// </summary>
public class TouchPoint : MonoBehaviour
{
    /// <summary>
    /// カメラを主人公の上に合わせる
    /// </summary>
    public void SetCameraPosition()
    {
        Vector3 heroPosition = Hero.s_hero.transform.position;
        Camera.main.transform.position = new Vector3(heroPosition.x, heroPosition.y, Camera.main.transform.position.z);
    }
}
