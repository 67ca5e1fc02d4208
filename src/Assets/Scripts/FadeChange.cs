/*
 * Drives the alpha of a full-screen black Image from two static flags that other scripts set:
 * isFadeOut raises it to opaque and isFadeIn lowers it to clear, each over 30 frames. Each flag
 * clears itself when its fade ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeChange : MonoBehaviour
{
    public static bool isFadeIn = false;    //フェードイン中(終わるとfalse)
    public static bool isFadeOut = false;   //フェードアウト中(終わるとfalse)

    private const float fadesp = 1f / 30f;  //1フレームの変化量(30フレームで終わる)
    private Image fadeIM;                   //全画面を覆う黒い画像
    private float alpha;

    void Start()
    {
        fadeIM = GetComponent<Image>();
        // Starts opaque, so a scene opens black until some script sets isFadeIn.
        alpha = 1f;
        fadeIM.color = new Color(0, 0, 0, alpha);
    }

    void Update()
    {
        if (isFadeOut)
        {
            //フェードアウトが始まればフェードインは打ち切る
            isFadeIn = false;
            alpha += fadesp;
            if (alpha >= 1f)
            {
                alpha = 1f;
                isFadeOut = false;
            }
        }
        else if (isFadeIn)
        {
            alpha -= fadesp;
            if (alpha <= 0f)
            {
                alpha = 0f;
                isFadeIn = false;
            }
        }
        fadeIM.color = new Color(0, 0, 0, alpha);
    }
}
