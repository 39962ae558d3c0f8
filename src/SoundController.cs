/*
 * Holds one AudioSource, Click, which Scenes.Fill wires in each level.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    public AudioSource Click;
}
