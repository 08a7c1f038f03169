/*
 * Base class for the footer tabs. It holds the two header strings and shows a tab only when its
 * index is the open menu.
 */
using UnityEngine;

public class FooterMenuParent : MonoBehaviour
{
    [HideInInspector] public string leftString;
    [HideInInspector] public string rightString;

    public virtual void Init(int menuNum)
    {
        if(menuNum == FooterPanel.nowOpenMenuNumber)
        {
            gameObject.SetActive(true);
        }
    }
}
