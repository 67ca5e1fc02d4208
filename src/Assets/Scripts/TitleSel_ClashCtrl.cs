using UnityEngine;

public class TitleSel_ClashCtrl : MonoBehaviour
{
    public int clh;
    private int anit;
    public Sprite[] Chr;

    // Start is called before the first frame update
    void Start()
    {
        // Start at -1 because Update increments before use, so the first frame shows Chr[0].
        anit = -1;

        return;
    }

    // Update is called once per frame
    void Update()
    {
        anit++;
        // 12 frames at 3 per sprite use Chr[0] to Chr[3], so Chr needs at least four entries.
        if(anit >= 12){
            Destroy(gameObject);
            return;
        }

        // Moves 0.015 units per frame at (clh*2+1)*30 degrees, e.g. clh 0 gives 30°, clh 1 gives
        // 90°.
        transform.position = new Vector3(
            transform.position.x + Mathf.Cos((clh * 2 + 1) * 30 * Mathf.Deg2Rad) * 0.015f, 
            transform.position.y + Mathf.Sin((clh * 2 + 1) * 30 * Mathf.Deg2Rad) * 0.015f, 
            0);
        this.GetComponent<SpriteRenderer>().sprite = Chr[anit / 3];
    }
}
