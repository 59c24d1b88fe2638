/*
 * Drives XInput pad rumble from keys and collisions. Q and R buzz player one's and player two's
 * pads at quarter strength, and S silences both. While this object touches the body named
 * player_1, player one's pad rumbles too.
 */
using XInputDotNetPure;
using UnityEngine;

public class test_rumble : MonoBehaviour
{
    void Start(){}

    public PlayerIndex playerI_One;
    public PlayerIndex playerI_Two;

    /// <summary>
    /// Set on contact with, and cleared on separation from, an object named exactly player_1; other
    /// colliders never change it.
    /// </summary>
    bool touching = false;
    

    void Update()
    {
        if (Input.GetKey(KeyCode.Q))
        {
            GamePad.SetVibration(playerI_One, 0.25f, 0.25f);
        }
        if (Input.GetKey(KeyCode.R))
        {
            // Nothing else in Update turns player two's rumble off, so it continues after R is
            // released until S is pressed.
            GamePad.SetVibration(playerI_Two, 0.25f, 0.25f);
        }
        if (Input.GetKey (KeyCode.S))
        {
            GamePad.SetVibration(playerI_One, 0f, 0f);
            GamePad.SetVibration(playerI_Two, 0f, 0f);
        }

        // This runs after the key checks every frame, so player one's pad rumbles while Q is held
        // or player_1 touches, and stops otherwise.
        if (touching)
        {
            GamePad.SetVibration(playerI_One, 0.25f, 0.25f);
        }
        else if (!Input.GetKey(KeyCode.Q))
        {
            GamePad.SetVibration(playerI_One, 0f, 0f);
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "player_1")
        {
            touching = true;
        }
    }


    void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.name == "player_1")
        {
            touching = false;
        }
    }
}
