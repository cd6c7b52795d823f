/*
 * Plays a charge effect's "charge_" animation on demand, then stops it and hides the object when
 * the animation ends.
 */
using UnityEngine;

public class ChargeAura : MonoBehaviour
{

    private Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    public void AnimationPlay()
    {
        if (anim != null)
        {
            anim.Play("charge_");
        }
    }

    public void AnimationEnd()
    {
        if(anim != null)
        {
            anim.StopPlayback();
        }
        
        // Runs even without an Animator, so the effect always hides.
        gameObject.SetActive(false);
    }
}
