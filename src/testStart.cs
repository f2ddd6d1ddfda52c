/*
 * Opens the BuyChina panel once, when this object starts.
 */
using UnityEngine;

public class testStart : UnityEngine.MonoBehaviour
{
    void Start()
    {
        UI.Instance.OpenPanel(UIPanelType.BuyChina, null);
    }
}
