/*
 * Holds a reference to the single Image component of one panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ChristmasPanelDetail {
    public Image Image_Image;
}
