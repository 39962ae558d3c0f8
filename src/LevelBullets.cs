/*
 * Serializable entry pairing a name with a bullet count, default 10.
 */
using UnityEngine;

[System.Serializable]
public class LevelBullets 
{
    public string name;
    public int BulletesForLevel = 10;


}
