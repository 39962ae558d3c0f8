/*
 * When the panel is enabled, it increments GameManager.tutorial, hides the object named Shoot, and
 * shows either prs or bulet depending on prsnr. Disabling the panel hides the resume button and
 * clears prsnr, so the flag lasts for one showing only.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
    public static bool prsnr;

    public GameObject prs;
    public GameObject bulet;
    public GameObject resumebutton;
    
         void OnEnable()
    {    
        GameManager.tutorial++;
        GameObject.Find("Shoot").SetActive(false);
        if (prsnr)
        {
            prs.SetActive(true);
            bulet.SetActive(false);
        }
        else
        {
            prs.SetActive(false);
            bulet.SetActive(true);
        }
    }
    void OnDisable()
    {
        
        resumebutton.SetActive(false);
        prsnr = false;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        
    }

}
