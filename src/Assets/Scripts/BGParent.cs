/*
 * Builds and manages a grid of background chip objects under this transform. ChangeScr loads the
 * sprite table and recreates a w×h grid, stored row-major at index y*w+x. SetChip and FillChip
 * then assign sprites and tints by grid cell. OfsBG scrolls the grid and hides chips outside a
 * fixed view rectangle, and the Prio methods set draw order. All methods after ChangeScr use the
 * bgw and bgh that it stores.
 */
using UnityEngine;


public class BGParent : MonoBehaviour
{
    /// <summary>
    /// bgp starts at -1, meaning no sprite set is loaded yet; bgw and bgh start at 0, so the first
    /// ClrBG loops over nothing.
    /// </summary>
    private int bgw, bgh, bgp = -1;
    private GameObject[] chipGO = new GameObject[128*128-1];
    private bool[] chipGO_en = new bool[128 * 128 - 1];
    /// <summary>
    /// Indices 0-59 hold the default sprites and 60-167 hold the current pattern's sprites.
    /// </summary>
    private Sprite[] Chr =new Sprite[60 + 108];

    //width,height,暫定パターン番号を渡してBGを生成
    public void ChangeScr(int w,int h,int p)
    {

        GameObject BGChipGO = null;
        if(bgp != p)
        { //背景チップ番号のセットを移動
           Sprite[] BGalls = Resources.LoadAll<Sprite>("Images/gbackg/");
            if (bgp == -1)
            {
                for (int i = 0; i < 60; i++)
                    Chr[i] = System.Array.Find(BGalls, (sprite) => sprite.name.Equals("backg_def_" + i));

            }

            // Pattern sprites are looked up by a two-digit pattern name, e.g. p=3, i=5 finds
            // backg_03_5.
            for(int i=0;i<108;i++)
                Chr[i + 60] = System.Array.Find(BGalls, (sprite) => sprite.name.Equals("backg_" + p.ToString("D2") + "_" + i));

        }


        // Must run before bgw and bgh are overwritten below, because it destroys the previous grid
        // using the old size.
        ClrBG();
        for (int j = 0; j < h; j++)
        {
            for (int i = 0; i < w; i++)
            {
                BGChipGO = Resources.Load("Prefabs/BGChip") as GameObject;

                // Spacing is 24 times the 0.01 chip scale, i.e. 0.24 units, the same step OfsBG
                // uses.
                Vector3 ls = new Vector3(i * 0.01f * 24, j * 0.01f * 24, 0);
                GameObject ch = Instantiate(BGChipGO);
                ch.name = "BGChip_" + j + "_" + i;
                ch.transform.parent = this.transform;
                ch.transform.localPosition = ls;
                ch.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
                chipGO[j * w + i] = ch;
                chipGO_en[j * w + i] = chipGO[j * w + i].activeSelf;
            }
        }
        bgw = w;
        bgh = h;
        bgp = p;

    }

    public void SetChip(int x, int y, int num, float tr, float tg, float tb)
    {
        // num indexes Chr, so 0-59 picks a default sprite and 60 or more a pattern sprite; alpha
        // is always 1.
        chipGO[(y) * bgw + x].GetComponent<BGChip>().SetChip(Chr[num], new Color(tr, tg, tb, 1));
    }

    public void FillChip(int sx, int sy, int ex, int ey, int num, float tr, float tg, float tb)
    {
        // Both bounds are inclusive; nothing is set if sx>ex or sy>ey.
        for (int j = sy; j <= ey; j++)
        {
            for (int i = sx; i <= ex; i++)
            {
                SetChip(i,j, num, tr, tg, tb);
            }
        }
    }

    public void ClrBG()
    {
        for (int j = 0; j < bgh; j++)
        {
            for (int i = 0; i < bgw; i++)
            {
                chipGO[j * bgw + i].SetActive(false);
                Destroy(chipGO[j * bgw + i]);

            }
        }
    }

    public void OfsBG(Vector3 pos)
    {
        transform.position = pos;
        for (int j = 0; j < bgh; j++)
        {
            for (int i = 0; i < bgw; i++)
            {

                // Chip position from pos and the 0.24 spacing, e.g. pos.x=-3 and i=4 give
                // tx=-2.04, inside [-2.24, 2.00).
                float tx = pos.x + i * 0.24f;
                float ty = pos.y + j * 0.24f;
                // chipGO_en mirrors each chip's active state, so SetActive is called only when a
                // chip crosses the window edge.
                if (chipGO_en[j * bgw + i])
                {
                    if (tx < -2.24f || 2.00f <= tx || ty < -1.44f || 1.20f <= ty)
                    {
                        chipGO[j * bgw + i].SetActive(false);
                        chipGO_en[j * bgw + i] = false;
                    }
                }else
                {
                    if (-2.24f <= tx && tx < 2.00f && -1.44f <= ty && ty < 1.20f)
                    {
                        chipGO[j * bgw + i].SetActive(true);
                        chipGO_en[j * bgw + i] = true;
                    }
                }
            }
        }


    }

    public void PrioBG(int prio)
    {
        for (int j = 0; j < bgh; j++)
        {
            for (int i = 0; i < bgw; i++)
            {
              chipGO[j * bgw + i].GetComponent<SpriteRenderer>().sortingOrder = prio;

            }
        }

        
    }

    public void PrioBG_S43(int prio)
    {
        for (int j = 0; j < bgh; j++)
        {
            // Only columns 186-188 of each row are changed, so the grid must be at least 189 wide.
            for (int i = 186; i < 189; i++)
            {
             chipGO[j * bgw + i].GetComponent<SpriteRenderer>().sortingOrder = prio;

            }
        }

    }
}
