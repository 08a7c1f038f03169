/*
 * Shows a countdown to the end of a 24-hour window starting at SaveData's firstLoginTime and hides
 * this object once it passes. Init sets initial visibility; Update refreshes the text each frame;
 * either one, on expiry, stores isLimitedKakinBoolInt as 1 and saves, so later calls keep it
 * hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class LimitKakinContent : MonoBehaviour
{
    public Text limitTimeText;

    System.TimeSpan t = new System.TimeSpan();

    System.TimeSpan limitT = new System.TimeSpan(24,0, 0);
    System.TimeSpan lim = new System.TimeSpan(0);

    public void Init()
    {
        if (SaveData.Instance.isLimitedKakinBoolInt == 0)
        {
            t = new System.TimeSpan();

            t = System.DateTime.Now - SaveData.Instance.firstLoginTime;
            // 86400 seconds equals limitT's 24 hours.
            if (t.TotalSeconds > 86400)
            {
                gameObject.SetActive(false);
                SaveData.Instance.isLimitedKakinBoolInt = 1;
                SaveData.Instance.Save();
            }
            else
                gameObject.SetActive(true);
        }
        else
            gameObject.SetActive(false);
    }

    void Update()
    {
        if (SaveData.Instance.isLimitedKakinBoolInt == 0)
        {
            t = System.DateTime.Now - SaveData.Instance.firstLoginTime;
            lim = limitT - t;

            // Fields are not zero-padded: 3 h 5 min 7 s left shows "3:5:7".
            limitTimeText.text = lim.Hours + ":" + lim.Minutes + ":" + lim.Seconds;

            if (t.TotalSeconds > 86400)
            {
                SaveData.Instance.isLimitedKakinBoolInt = 1;
                SaveData.Instance.Save();
                gameObject.SetActive(false);
            }
        }
    }
}
