/*
 * Static fields share a vertical axis value and pointer position across scripts.
 */
using UnityEngine;

public class InputController : MonoBehaviour {

    public static float Vertical;
    public static Vector3 PointerPos;
}
