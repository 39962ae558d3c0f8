using UnityEngine;

public class Inputsc : MonoBehaviour
{
    public Camera MainCam;
    public RectTransform myRectT;

    // Start is called before the first frame update
    void Start()
    {
        // This overrides any camera assigned in the inspector.
        MainCam = Camera.main;

    }

    Vector3 result;
    // Update is called once per frame
    void Update()
    {

        // Each frame, logs whether screen point (0, 24) hits the rect's plane, and the world point
        // it maps to.
        Vector2 rectTransDelta = new Vector2(0, 24);
        Debug.Log(RectTransformUtility.ScreenPointToWorldPointInRectangle(myRectT, rectTransDelta, MainCam, out result));
        Debug.Log(result);
    }
}
