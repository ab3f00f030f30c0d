/*
 * Shows an integer as a row of digit sprites. Each renderer in Number takes the sprite whose index
 * in Sprites equals one digit of the number.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ScoreScript : MonoBehaviour
{
    public List<Sprite> Sprites;
    public List<SpriteRenderer> Number;
    public int NumberInt;

    public void SetNumber (int point)
    {
        // The number is padded to five digits, so 42 becomes "00042". Renderer 0 then gets
        // Sprites[0] and renderer 4 gets Sprites[2].
        string s = point.ToString ("00000");
        for (int i = 0; i < Number.Count; i++) {
            Number [i].sprite = Sprites [Convert.ToInt16 (s [i].ToString ())];
        }
    }
}
