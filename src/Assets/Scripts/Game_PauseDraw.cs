/*
 * Each frame advances a looping counter and uses the shared Game_WarpJudge state to choose which
 * six-frame sprite bank this object's renderer shows. The cases are checked in order: score-attack
 * explanation, then miss, then pause. Otherwise the sprite is hidden.
 */
using UnityEngine;

public class Game_PauseDraw : MonoBehaviour
{
    int anit;

    //キャラ
    public Sprite[] Chr;

    void Start()
    {
        // Starts below zero so the first Update shows frame 0.
        anit = -1;
    }
    // Update is called once per frame
    void Update()
    {
        anit++;
        // Keeps anit in 0–35, so anit / 6 is 0–5 and each frame holds for six updates.
        if (anit >= 36) { anit -= 36; }

        //スコアアタック説明中
        if (Game_WarpJudge.gamef == 3)
        {
            //ステージ４９と７３のみ、ステージ初期化に時間がかかるので、非表示にしておく
            if (Game_WarpJudge.stage == 49 || Game_WarpJudge.stage == 73)
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = true;
                // The explanation bank starts at index 6. anit 35 gives 5 + 6 = 11, so with the
                // miss bank Chr needs at least 18 sprites.
                gameObject.GetComponent<SpriteRenderer>().sprite = Chr[anit / 6 + 6];
            }
        }
        else if(Game_WarpJudge.missf == true)
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            gameObject.GetComponent<SpriteRenderer>().sprite = Chr[anit / 6 + 12];
        }
        else if (Game_WarpJudge.pausef == true)
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            gameObject.GetComponent<SpriteRenderer>().sprite = Chr[anit / 6];
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

}
