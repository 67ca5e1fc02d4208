/*
 * Moves one enemy sprite across the title-select screen and lets the player pop it. Start sets its
 * facing from enh, its horizontal speed and a random starting vertical speed. Each frame, Update
 * cycles four sprite frames, bobs the enemy up and down, moves it, and removes it once it passes
 * the edge it was heading for. A tap or select-circle press on the enemy plays a sound, spawns six
 * clash effects and destroys the enemy.
 */
using UnityEngine;

public class TitleSel_EnemyCtrl : MonoBehaviour
{
    public int enh;
    public float ensp;
    private float envx;
    private float envy;
    private int enyh;
    private int anit;
    public Sprite[] Chr;
    public LayerMask[] ckLM;
    private Vector2 tp;
    private Collider2D col;

    private SoundManager soundM;

    // Start is called before the first frame update
    void Start()
    {
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        this.GetComponent<SpriteRenderer>().sprite = Chr[0];
        this.GetComponent<SpriteRenderer>().flipX = enh == -1;
        envx = enh * ensp;
        // Random.Range with ints excludes the upper bound, so the starting vertical speed is one
        // of -0.875 to 0.875 in 0.125 steps.
        envy = Random.Range(-7, 8) * 0.125f;
        enyh = Random.Range(0, 2) * 2 - 1;     //0 or 2 = -1 or 1
        anit = 0;

        return;
    }

    // Update is called once per frame
    void Update()
    {
        anit++;
        if(anit >= 12){
            anit -= 12;
        }
        this.GetComponent<SpriteRenderer>().sprite = Chr[anit / 3];

        // The vertical speed moves by 0.125 a frame and turns back at ±1, so the enemy weaves; for
        // example 0.875 rising reaches 1, then heads down.
        envy += 0.125f * enyh;
        if(envy >= 1){
            enyh = -1;
        }else if(envy <= -1){
            enyh = 1;
        }

        transform.position = new Vector3(
            transform.position.x + envx * 0.01f, 
            transform.position.y + envy * 0.01f, 
            0);

        // Multiplying by enh lets one test cover both directions: a right-moving enemy goes at x >
        // 2.12 and a left-moving one at x < -2.12.
        if(transform.position.x * enh > 2.12f){
            Destroy(gameObject);
            return;
        }

        //ユーザータップ
        if(Input.GetMouseButtonDown(0) || SelectCircleCtrl.GetSelectCircleDown(0)){
            if(Input.GetMouseButtonDown(0)){
                tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }else{
                tp = SelectCircleCtrl.SelectCirclePosition();
            }

            // Anything under the point on the first mask takes the tap, so the enemy layer is only
            // checked when that spot is empty.
            col = Physics2D.OverlapPoint(tp, ckLM[0]);
            if(col == null){
                col = Physics2D.OverlapPoint(tp, ckLM[1]);
                if(col != null){
                    if(gameObject == col.gameObject){
                        soundM.sePlay(50, 0.09375f * Title_ButtonCtrl.sevol);
                        // Each clash gets index i from 0 to 5 and flies out at (2i+1)·30 degrees,
                        // so 30, 90, …, 330.
                        for(var i = 0; i < 6; i++){
                            GameObject viG = Instantiate(Resources.Load("Prefabs/TitleSel_Clash")as GameObject);
                            viG.GetComponent<TitleSel_ClashCtrl>().clh = i;
                            viG.transform.position = new Vector3(transform.position.x, transform.position.y, 0);
                            continue;
                        }
                        Destroy(gameObject);
                        return;
                    }
                }
            }
        }

        return;
    }
}
