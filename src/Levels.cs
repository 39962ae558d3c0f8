/*
 * Renames each child Level1, Level2 and so on in hierarchy order and writes that name into the
 * Text on the child's first child. It then links each child's LevelUnlock to the child before it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Levels : MonoBehaviour
{
    public List<Transform> childs = new List<Transform>();
    void Awake()
   {
        foreach (Transform item in transform)
        {
            childs.Add(item);
        }
        for (int i = 0; i < childs.Count; i++)
        {
            childs[i].name = "Level" + (i + 1);
            childs[i].GetChild(0).GetComponent<Text>().text = childs[i].name;
        }
        // Starts at 1 because the first level has no predecessor.
        for (int i = 1; i < childs.Count; i++)
        {
            childs[i].GetComponent<LevelUnlock>().PreviousLevel = childs[i - 1].gameObject;

        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
