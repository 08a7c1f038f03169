using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Another player standing on the versus field, drawn with the first frame of avatar sheet
/// Hero/num.
/// </summary>
public class PlayerSet : MonoBehaviour
{
    public Image playerImage;

    public void Init(int num)
    {
        playerImage.sprite = Resources.LoadAll<Sprite>("Hero/" + num)[0];
        gameObject.SetActive(true);
    }
}
