using UnityEngine;

public class line : MonoBehaviour
{
   
    LineRenderer lineRenderer;
    
    // Start is called before the first frame update
    void Start()
    {
        // Null if the object has no LineRenderer.
        lineRenderer = GetComponent<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
