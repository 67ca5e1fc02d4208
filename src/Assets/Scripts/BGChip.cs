/*
 * Applies the given sprite and tint color to this object's SpriteRenderer.
 */
using UnityEngine;

public class BGChip : MonoBehaviour
{

    //キャラ番号、カラーを渡してチップをセット
    public void SetChip(Sprite chr,Color clr)
    {
        this.GetComponent<SpriteRenderer>().sprite = chr;
        this.GetComponent<SpriteRenderer>().color = clr;
    }

}
