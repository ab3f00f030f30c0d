/*
 * Holds an item count and keeps the TextMesh label showing the same number.
 */
using UnityEngine;

public class SoLuong : MonoBehaviour
{
    public TextMesh Text;
    public int SL;

    public void Set(int soluong)
    {
        SL = soluong;
        Text.text = soluong.ToString();
    } 
}
