/*
 * Drives the killer's knife. The input axis named by weapons_summercamp opens the hitbox for a
 * 30-frame swing, and a 50-frame cooldown follows before the next one. The control name and the
 * reveal state are copied once in Start from the reveal_weapon object, so a later change there is
 * not seen here.
 */
using UnityEngine;

public class knife : MonoBehaviour
{

    [SerializeField]
    private Animator anim;
    private manager GM;

    private string theKillerControl_;
    private int swingTime;
    private int swingCooldown;

    private bool knifeRevealed_;

    private bool isSwinging;
    private bool canSwing;

    private Collider2D knifeHitbox;

    // Start is called before the first frame update
    void Start()
    {
        knifeHitbox = GetComponent<Collider2D>();
        knifeHitbox.enabled = false;

        canSwing = true;
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();

        theKillerControl_ = GameObject.Find("reveal_weapon").GetComponent<weapons_summercamp>().theKillerControl;

        knifeRevealed_ = GameObject.Find("reveal_weapon").GetComponent<weapons_summercamp>().knifeRevealed;        
    }

    // Update is called once per frame
    void Update()
    {
        if(canSwing == false)
        {
            swingCooldown--;
            // The test is below zero, so a cooldown of 50 lasts 51 frames.
            if(swingCooldown < 0)
            {
                canSwing = true;
            }
        }

        if(isSwinging)
        {
            swingTime--;
            if(swingTime < 0)
            {
                isSwinging = false;
                // The hitbox is live only between the swing start and this point, so hits land
                // only during those 30-odd frames.
                knifeHitbox.enabled = false;
                canSwing = false;
                swingCooldown = 50;
            }
        }

        // The isSwinging check holds off a second swing while one is running, because the cooldown
        // block above can turn canSwing back on mid-swing.
        if(Input.GetAxis(theKillerControl_) > 0 && knifeRevealed_ && isSwinging == false && canSwing)
        {
            knifeHitbox.enabled = true;

            anim.SetBool("swinging", true);
            isSwinging = true;
            canSwing = false;
            swingTime = 30;
        }
        else if(knifeRevealed_ && isSwinging == false)
        {
            // The animation flag is cleared only while the knife is revealed and idle, so a
            // running swing animation is left alone.
            anim.SetBool("swinging", false); 
        }

    }


}
