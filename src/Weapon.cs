/*
 * Stores two colors and a laser length as inspector fields, with no behaviour.
 */
using UnityEngine;

public class Weapon : MonoBehaviour{

    public Color startColor;
    public Color endColor;
    public float laserLength;

    
}
