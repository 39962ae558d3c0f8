/*
 * The trigger callbacks store matching overlapping objects on the ParentExplosive by name. A name
 * containing Stickman or Explosive sets the matching field on entry, with the latest entry
 * winning, and any matching exit clears that field.
 */
using UnityEngine;

public class inputExplosive : MonoBehaviour
{
    public ParentExplosive parents;

    private void OnTriggerEnter2D(Collider2D incoming)
    {
        Debug.Log(incoming.name);
        if (incoming.name.Contains("Stickman"))
        {
            parents.Stickman = incoming.gameObject;
        }
        if (incoming.name.Contains("Explosive"))
        {
            parents.Barrels = incoming.gameObject;
        }

    }

    private void OnTriggerExit2D(Collider2D incoming)
    {
        if (incoming.name.Contains("Stickman"))
        {
            parents.Stickman = null;
        }
        if (incoming.name.Contains("Explosive"))
        {
            parents.Barrels = null;
        }
    }
}
