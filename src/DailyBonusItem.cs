using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One reward day in the row. StateUpdate applies the sprite, the awarded marker and the "Selected"
/// animator flag that match the state.
/// </summary>
public class DailyBonusItem : MonoBehaviour {

    public enum     State {Awarded,Selected,Unselected }
    public State state;
    public DailyBonusData data;
    public Image image;
    public GameObject awarded;
    public Animator anim;

    public void StateUpdate()
    {
        if ( state == State.Awarded )
        {
            // Awarded and Selected both use the selected sprite. Only the marker and the animation
            // tell them apart.
            image.sprite = data.selectedImage;
            awarded.SetActive(true);
            anim.SetBool("Selected", false);
        }
        else if ( state == State.Selected )
        {
            image.sprite = data.selectedImage;
            awarded.SetActive(false);
            anim.SetBool("Selected", true);

        }
        else if ( state == State.Unselected )
        {
            image.sprite = data.unselectedImage;
            awarded.SetActive(false);
            anim.SetBool("Selected", false);
        }
    }

    /// <summary>
    /// Only changes visuals. The reward and the stored progress are handled by the caller.
    /// </summary>
    public void Claim ()
    {
        state = State.Awarded;
        StateUpdate();
    }
}
