/*
 * Each time it is enabled, this menu character passes its decide value to the Animator, starts its
 * animation at a random point, and shows only the weapon whose index matches the saved
 * CurrentWeapon setting.
 */
using UnityEngine;

public class MenuCharacter : MonoBehaviour
{
    public GameObject[] weapons;
    Animator anim;
    /// <summary>
    /// 决定要进行的行为
    /// </summary>
    public int decide;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }
    public void OnEnable()
    {
        anim.SetInteger("decide", decide);
        // The random normalized time from 0 to 1 offsets where this character's animation cycle
        // begins.
        anim.Play(0, 0, Random.Range(0.0f, 1.0f));//播放动画
        WeaponChanged();
    }
    public void WeaponChanged()
    {
        // GetInt returns 0 when the key is missing, so the first weapon shows by default. An index
        // outside the array leaves every weapon hidden.
        int equipped = PlayerPrefs.GetInt("CurrentWeapon");//获取武器
        for (int i = 0; i < weapons.Length; i++)
        {
            if (i == equipped)//如果当前为指定的武器，则使其变为主动状态
            {
                weapons[i].SetActive(true);
            }
            else//否则，使之变为被动状态
            {
                weapons[i].SetActive(false);
            }
        }
    }
}
