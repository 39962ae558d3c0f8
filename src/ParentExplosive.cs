using UnityEngine;

/// <summary>
/// An explosive barrel. inputExplosive fills in what is inside its blast zone.
/// </summary>
public class ParentExplosive : MonoBehaviour
{
    public GameObject Stickman;
    public GameObject Barrels;
}
