/*
 * Runs a six-slot name entry driven by a stick. The vertical axis scrolls the focused slot through
 * a table of a blank plus A to Z, and the horizontal axis moves focus right or left. Each slot
 * keeps a character and its table index. Every frame the six characters are joined into theName
 * and copied into the six Text labels, and an arrow is placed above the focused label. Frame-count
 * cooldowns throttle vertical and horizontal moves separately.
 */
using UnityEngine;
using UnityEngine.UI;

public class test_new_names : MonoBehaviour
{
    /// <summary>
    /// Characters currently shown per slot; slots to the right of the focus hold a space.
    /// </summary>
    char letter1;
    char letter2;
    char letter3;
    char letter4;
    char letter5;
    char letter6;

    /// <summary>
    /// Index into alphabet for each slot, kept within 0 to 27 so lookups stay in bounds.
    /// </summary>
    int letterIndex1;
    int letterIndex2;
    int letterIndex3;
    int letterIndex4;
    int letterIndex5;
    int letterIndex6;

    /// <summary>
    /// Slot with focus, 0 to 5; the horizontal checks stop it at both ends.
    /// </summary>
    int letterFocusNumber;

    char[] alphabet;

    int coolDownHor;
    int coolDownVert;

    float vLocation;

    public string theName;
    public int playerNumber;

    private load_next_scene LNS;
    private manager GM;

    public string hor;
    public string vert;

    public Text arrow;

    float arrowY;

    public Text[] textList;

    /// <summary>
    /// With 7, an accepted move is followed by eight frames before the next read, since 7 only
    /// falls below zero, to -1, on the eighth decrement.
    /// </summary>
    int defaultCooldown = 7;

    void Start()
    {
        GM = GameObject.Find("GAME_MANAGER").GetComponent<manager>();
        // The arrow keeps this starting height; only its x follows the focused slot.
        arrowY = arrow.GetComponent<RectTransform>().position.y;

        // starting letters

        letterIndex1 = 1;
        letterIndex2 = 1;
        letterIndex3 = 1;
        letterIndex4 = 1;
        letterIndex5 = 1;
        letterIndex6 = 1;

        // 28 entries: indexes 0 and 27 are spaces on either side of A at 1 through Z at 26, so
        // scrolling past Z or below A shows a blank.
        alphabet = new char[]{
            ' ','A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z',' '
        }; 

        // The name starts as "A" followed by five spaces, with focus on the first slot.
        letter1 = alphabet[1];
        letter2 = alphabet[0];
        letter3 = alphabet[0];
        letter4 = alphabet[0];
        letter5 = alphabet[0];
        letter6 = alphabet[0];
    }

    void Update()
    {
        // Built before this frame's input is applied, so theName trails the labels by one frame;
        // it always holds six characters, spaces included.
        theName = letter1.ToString() + letter2.ToString() + letter3.ToString() + letter4.ToString() + letter5.ToString() + letter6.ToString();

        coolDownHor -= 1;
        coolDownVert -= 1;

        // individual letter vertical manipulations 

        letterIndex1 = Mathf.Clamp(letterIndex1, 0, 27);
        letterIndex2 = Mathf.Clamp(letterIndex2, 0, 27);
        letterIndex3 = Mathf.Clamp(letterIndex3, 0, 27);
        letterIndex4 = Mathf.Clamp(letterIndex4, 0, 27);
        letterIndex5 = Mathf.Clamp(letterIndex5, 0, 27);
        letterIndex6 = Mathf.Clamp(letterIndex6, 0, 27);


        // Labels are refreshed every frame from the characters, so textList needs at least six
        // entries in slot order; it is also indexed by the focus to place the arrow.
        textList[0].text = letter1.ToString();
        textList[1].text = letter2.ToString();
        textList[2].text = letter3.ToString();
        textList[3].text = letter4.ToString();
        textList[4].text = letter5.ToString();
        textList[5].text = letter6.ToString();


        // Only full deflection passes the == 1 and == -1 tests, so a partly tilted stick is
        // ignored. The reset at the end of this block runs whether or not the stick moved, so the
        // vertical axis is read once per eight frames.
        if (coolDownVert < 0 )
        {
            
            if (Input.GetAxis (vert) == 1)
            {
                switch (letterFocusNumber)
                {
                    case 0:
                        // Example: index 26 (Z) plus 1 gives 27, a space; a further push clamps to
                        // 27 and stays blank.
                        letterIndex1 = Mathf.Clamp(letterIndex1 + 1, 0, 27);
                        letter1 = alphabet[letterIndex1];
                        break;
                    case 1:
                        letterIndex2 = Mathf.Clamp(letterIndex2 + 1, 0, 27);
                        letter2 = alphabet[letterIndex2];
                        break;
                    case 2:
                        letterIndex3 = Mathf.Clamp(letterIndex3 + 1, 0, 27);
                        letter3 = alphabet[letterIndex3];
                        break;
                    case 3:
                        letterIndex4 = Mathf.Clamp(letterIndex4 + 1, 0, 27);
                        letter4 = alphabet[letterIndex4];
                        break;
                    case 4:
                        letterIndex5 = Mathf.Clamp(letterIndex5 + 1, 0, 27);
                        letter5 = alphabet[letterIndex5];
                        break;
                    case 5:
                        letterIndex6 = Mathf.Clamp(letterIndex6 + 1, 0, 27);
                        letter6 = alphabet[letterIndex6];
                        break;
                }
                coolDownVert = defaultCooldown;
            }
            if (Input.GetAxis(vert) == -1)
            {
                switch (letterFocusNumber)
                {
                    case 0:
                        // Example: index 1 (A) minus 1 gives 0, a space; the clamp holds it at 0
                        // on further pushes.
                        letterIndex1 = Mathf.Clamp(letterIndex1 - 1, 0, 27);
                        letter1 = alphabet[letterIndex1];
                        break;
                    case 1:
                        letterIndex2 = Mathf.Clamp(letterIndex2 - 1, 0, 27);
                        letter2 = alphabet[letterIndex2];
                        break;
                    case 2:
                        letterIndex3 = Mathf.Clamp(letterIndex3 - 1, 0, 27);
                        letter3 = alphabet[letterIndex3];
                        break;
                    case 3:
                        letterIndex4 = Mathf.Clamp(letterIndex4 - 1, 0, 27);
                        letter4 = alphabet[letterIndex4];
                        break;
                    case 4:
                        letterIndex5 = Mathf.Clamp(letterIndex5 - 1, 0, 27);
                        letter5 = alphabet[letterIndex5];
                        break;
                    case 5:
                        letterIndex6 = Mathf.Clamp(letterIndex6 - 1, 0, 27);
                        letter6 = alphabet[letterIndex6];
                        break;
                }
            }
            coolDownVert = defaultCooldown;
        };

        if (coolDownHor < 0 )
        {
            // Moving right gives the newly focused slot a fresh A at index 1, whatever it held
            // before.
            if (Input.GetAxis(hor) == 1 && letterFocusNumber != 5)
            {
                letterFocusNumber++;

                switch(letterFocusNumber)
                {
                    case 1:
                        letter2 = alphabet[1];
                        letterIndex2 = 1;
                        break;
                    case 2:
                        letter3 = alphabet[1];
                        letterIndex3 = 1;
                        break;
                    case 3:
                        letter4 = alphabet[1];
                        letterIndex4 = 1;
                        break;
                    case 4:
                        letter5 = alphabet[1];
                        letterIndex5 = 1;
                        break;
                    case 5:
                        letter6 = alphabet[1];
                        letterIndex6 = 1;
                        break;
                }

                vLocation += 0.85f;
                coolDownHor = defaultCooldown;
            }
            // Moving left blanks the slot being left before the focus drops, so only slots up to
            // the focus show letters. That slot's index keeps its old value until moving right
            // onto it again resets it to 1.
            if (Input.GetAxis(hor) == -1 && letterFocusNumber != 0)
            {
                switch (letterFocusNumber)
                {
                    case 1:
                        letter2 = alphabet[0];
                        break;
                    case 2:
                        letter3 = alphabet[0];
                        break;
                    case 3:
                        letter4 = alphabet[0];
                        break;
                    case 4:
                        letter5 = alphabet[0];
                        break;
                    case 5:
                        letter6 = alphabet[0];
                        break;
                }

                letterFocusNumber--;
                vLocation -= 0.85f;
                coolDownHor = defaultCooldown;
            }
        }

        //sets the arrow above the selected letter               
        arrow.GetComponent<RectTransform>().position = new Vector2(textList[letterFocusNumber].GetComponent<RectTransform>().position.x, arrowY);
    }

    void OnGUI()
    {

    }
}
