/*
 * Shows one tutorial page as a popup. Init activates only the page matching tutorialNum, marks
 * that tutorial as seen in the save data, and saves. It then centres the panel on the canvas and
 * scales the inner panel up from zero. The background button is locked for one second. SelfDestroy
 * removes the whole popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialPanel : MonoBehaviour
{
    public Transform childPanel;
    public Button panelBgButton;
    public GameObject[] tutorialList;

    public void Init(int tutorialNum)
    {
        SoundManager.Instance.PlaySE(0);
        for (int i = 0; i < tutorialList.Length; i++)
        {
            if (i == tutorialNum)
            {
                tutorialList[i].SetActive(true);
            }
            else
            {
                tutorialList[i].SetActive(false);
            }
        }
        SavableSingleton<SaveData>.Instance.tutorialBoolIntList[tutorialNum] = 1;
        SavableSingleton<SaveData>.Instance.Save();

        // The child starts at zero scale and grows to full size after 0.1 s over 0.4 s.
        childPanel.localScale = new Vector3(0, 0, 1);
        iTween.ScaleTo(childPanel.gameObject, iTween.Hash("x", 1f, "y", 1f, "delay", 0.1f, "time", 0.4f));

        transform.localScale = new Vector3(1, 1, 1);
        RectTransform rTransform = GetComponent<RectTransform>();
        rTransform.position = CommonCanvas.s_CommonCanvas.transform.position;
        rTransform.sizeDelta = new Vector2(6, 6);

        gameObject.SetActive(true);
        // The background stays locked for 1 s, which covers the 0.5 s scale-in.
        StartCoroutine(SetPanelButton(1.0f));
    }

    public void SelfDestroy()
    {
        Destroy(gameObject);
    }

    private IEnumerator SetPanelButton(float timer)
    {
        panelBgButton.interactable = false;
        yield return new WaitForSeconds(timer);
        panelBgButton.interactable = true;

    }
}
