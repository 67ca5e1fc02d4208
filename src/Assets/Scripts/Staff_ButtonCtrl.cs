using UnityEngine;
using UnityEngine.SceneManagement;

// スタッフロール(staff_0:エンディングの後、staff_1:エンディングを見た後のクリア)
public class Staff_ButtonCtrl : MonoBehaviour
{
    private int pbn;
    private int pbc;

    private SoundManager soundM;

    // Start is called before the first frame update
    void Start()
    {
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        pbn = -1;
        // The key press sets pbn; the next frame drops pbc to 45 and starts the fade-out, and the
        // scene loads 45 frames later.
        pbc = 46;

        FadeChange.isFadeIn = true;

        return;
    }

    // Update is called once per frame
    void Update()
    {
        if(pbn == -1){
            // Keys are ignored until the fade-in has finished.
            if(FadeChange.isFadeIn == false){
                if(Input.anyKeyDown){
                    soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
                    pbn = 0;
                    return;
                }
            }
        }else{
            pbc--;
            if(pbc == 45){
                FadeChange.isFadeOut = true;
                return;
            }
            if(pbc <= 0){
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                SceneManager.LoadScene("xinvit");
            }
        }

        return;
    }
}
