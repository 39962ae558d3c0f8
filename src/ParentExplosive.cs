using UnityEngine;

/// <summary>
/// An explosive barrel. inputExplosive fills in what is inside its blast zone, and a struck barrel
/// takes it with it.
/// </summary>
public class ParentExplosive : MonoBehaviour
{
    public GameObject Stickman;
    public GameObject Barrels;

    void OnDestroy()
    {
        if (Stickman)
        {
            Destroy(Stickman);
        }
        if (Barrels)
        {
            Destroy(Barrels);
        }
    }
}
