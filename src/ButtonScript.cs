using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A level button. A press raises buttonDown with the button's text, which LevelSelection stores
/// as the scene to open. LevelUnlock disables it on a locked level.
/// </summary>
public class ButtonScript : MonoBehaviour, IPointerDownHandler
{
    public static EventHandler buttonDown;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (buttonDown != null)
        {
            buttonDown(transform.GetChild(0).GetComponent<Text>().text, EventArgs.Empty);
        }
    }
}
