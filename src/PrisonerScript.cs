using UnityEngine;

public class PrisonerScript : MonoBehaviour
{
    public Animator anim;
    public Material orange;
    public SkinnedMeshRenderer renderer;
    // Start is called before the first frame update
    void Start()
    {
        // Integer Range excludes the upper bound 2, so about half of prisoners get orange.
        int random = Random.Range(0, 2);
        if (random == 1)
        {
            renderer.material = orange;
        }
    }

}
