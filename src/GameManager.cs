using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs one level: the shots it gives, the stickmen left and the end of the level.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static int tutorial;
    public static bool hint;

    public LevelData levelData;
    public int totalshot;
    public int currentShot;
    public int StickManCount;

    bool gameOverRaised;
    bool gameCompleteRaised;
    PrisonerScript prisoner;

    /// <summary>
    /// Setting it fires one shot at once, so the shots left are already down when the caller reads
    /// them.
    /// </summary>
    public bool ShootLaser
    {
        set
        {
            if (value && currentShot > 0)
            {
                currentShot--;
                // The last shot is gone and stickmen are left: InGameUI checks again before the
                // game over panel shows.
                if (currentShot == 0 && StickManCount > 0)
                {
                    RaiseGameOver();
                }
            }
        }
    }

    void Start()
    {
        // The shots for the level come from the entry named like the scene.
        string level = SceneManager.GetActiveScene().name;
        foreach (LevelBullets a in levelData.bulletsc)
        {
            if (a.name == level)
            {
                totalshot = a.BulletesForLevel;
            }
        }
        currentShot = totalshot;
        prisoner = FindObjectOfType<PrisonerScript>();
    }

    void Update()
    {
        StickManCount = GameObject.FindGameObjectsWithTag("Stickman").Length;

        // The prisoner was struck and has left the level while stickmen are left.
        if (!ReferenceEquals(prisoner, null) && !prisoner && StickManCount > 0 && !gameOverRaised)
        {
            GameOver.prsnr = true;
            RaiseGameOver();
        }

        if (StickManCount <= 0 && !gameCompleteRaised)
        {
            gameCompleteRaised = true;
            GameEvents.OnGameComplete?.Invoke(this, EventArgs.Empty);
        }
    }

    void RaiseGameOver()
    {
        if (!gameOverRaised)
        {
            gameOverRaised = true;
            GameEvents.OnGameOver?.Invoke(this, EventArgs.Empty);
        }
    }
}
