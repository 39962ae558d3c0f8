/*
 * Slides a content transform horizontally while a left or right button is held. Pointer-down and
 * pointer-up handlers set flags that Update reads every frame.
 */
using UnityEngine;

public class ScrollRectSnap : MonoBehaviour
{
    public Transform content;
    public bool RighPressed=false;
    public bool LeftPressed = false;
    public float moveSpeed = 20f;
    // Update is called once per frame
    void Update()
    {
        if (RighPressed)
        {
            // Lerp clamps t at 1, so with moveSpeed 20 and a 1/60 s frame, each frame moves about
            // 6.7 units left. z is forced to 0.
            content.localPosition = Vector3.Lerp(content.localPosition, new Vector3(content.localPosition.x -20f, content.localPosition.y, 0), moveSpeed * Time.deltaTime);


        }
        // If both flags are set, this step undoes the previous one.
        if (LeftPressed)
        {
            content.localPosition = Vector3.Lerp(content.localPosition, new Vector3(content.localPosition.x + 20f, content.localPosition.y, 0), moveSpeed * Time.deltaTime);


        }

    }
    public void RightPointerDown()
    {
        RighPressed = true;
    }
    public void RightPointerUp()
    {
        RighPressed = false;
    }
    public void LeftPointerDown()
    {
        LeftPressed = true;
    }
    public void LeftPointerUp()
    {
        LeftPressed = false;
    }
}
