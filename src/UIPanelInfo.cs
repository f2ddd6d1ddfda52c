/*
 * Holds a panel entry read from serialized data. After deserialization, the stored type name is
 * parsed into panelType, which is never serialized itself.
 */
using System;
using UnityEngine;

[Serializable]
public class UIPanelInfo : ISerializationCallbackReceiver
{
	[NonSerialized]
	public UIPanelType panelType;
    public string panelTypeString;
    public string path;

    public void OnAfterDeserialize()
    {
        // Enum.Parse throws if the string matches no UIPanelType name.
        UIPanelType type = (UIPanelType) Enum.Parse(typeof(UIPanelType), panelTypeString);
        panelType = type;
    }

    public void OnBeforeSerialize()
    {
   
    }
}
