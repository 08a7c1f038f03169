using UnityEngine;

/// <summary>
/// Crystal shop dialog; it holds the 24-hour limited offer, which SetShopContent starts.
/// </summary>
public class ShopPanel : MonoBehaviour
{
    public LimitKakinContent limitKakinContent;

    public void SetShopContent()
    {
        // 期間限定の表示を確認する
        limitKakinContent.Init();
    }
}
