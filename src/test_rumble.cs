using XInputDotNetPure;
using UnityEngine;

/// <summary>
/// Rumble test: keys drive the two pads directly, and player one's pad also follows contact with
/// player_1.
/// </summary>
public class test_rumble : MonoBehaviour
{
    void Start(){}

    public PlayerIndex playerI_One;
    public PlayerIndex playerI_Two;

    bool touching = false;
    

    void Update()
    {
        if (Input.GetKey(KeyCode.Q))
        {
            GamePad.SetVibration(playerI_One, 0.25f, 0.25f);
        }
        if (Input.GetKey(KeyCode.R))
        {
            GamePad.SetVibration(playerI_Two, 0.25f, 0.25f);
        }
        if (Input.GetKey (KeyCode.S))
        {
            GamePad.SetVibration(playerI_One, 0f, 0f);
            GamePad.SetVibration(playerI_Two, 0f, 0f);
        }

        // This runs after the key checks every frame, so player one's vibration is always
        // overwritten here; Q and S have no lasting effect on that pad.
        if (touching)
        {
            GamePad.SetVibration(playerI_One, 0.25f, 0.25f);
        }
        else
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


    /// <summary>
    /// Any contact ending clears touching, even when the object leaving is not player_1.
    /// </summary>
    void OnCollisionExit2D(Collision2D col)
    {
        touching = false;
    }
}
