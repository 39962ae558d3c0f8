using System;
using UnityEngine;

/// <summary>
/// Static delegate fields; subscribers must unsubscribe themselves, as InGameUI does in OnDisable.
/// </summary>
public class GameEvents
{
    // OnGameComplete Event with delegate
    public static EventHandler OnGameComplete;

    // OnGameOver Event with delegate
    public static EventHandler OnGameOver;
    
}
