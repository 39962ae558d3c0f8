/*
 * Asset-menu ScriptableObject holding an array of per-level bullet entries.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "LevelData")]

public class LevelData : ScriptableObject
{
    public LevelBullets[] bulletsc;
}
