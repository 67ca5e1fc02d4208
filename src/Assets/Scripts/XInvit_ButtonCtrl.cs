/*
 * Runs the closing message screen in three phases held in pbn. At -2 it waits for the fade-in to
 * end, then starts music and a message chosen by scene name. At -1 it waits for the message to
 * finish and for any key. From 0 it counts pbc down to fade out and change scene. Volumes and the
 * next destination come from static fields of other scripts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class XInvit_ButtonCtrl : MonoBehaviour
{
    private KeyCodeSetter configKCS = new KeyCodeSetter();

    private int pbn;
    private int pbc;

    private CharaTalk storydCT;
    private SoundManager soundM;

    // Start is called before the first frame update
    void Start()
    {
        storydCT = GameObject.Find("Talk_Back").GetComponent<CharaTalk>();

        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        pbn = -2;
        pbc = 46;

        FadeChange.isFadeIn = true;

        return;
    }

    // Update is called once per frame
    void Update()
    {
        if(pbn == -2){
            if(FadeChange.isFadeIn == false){
                if(SceneManager.GetActiveScene().name == "xinvit"){
                    soundM.bgmPlay(19, 0.25f * Title_ButtonCtrl.bgmvol);
                    storydCT.StartCT("", "プレイしてくれてありがとう！\nしかし、旅はもうちょっと続くぞ。\nゾーンXを開けて待ってるぜ！　謎の男より", true);
                }else{
                    soundM.bgmPlay(20, 0.25f * Title_ButtonCtrl.bgmvol);
                    // The number shown is Game_WarpJudge.deadc plus one, capped at 99999.
                    storydCT.StartCT("", "やったぜ！ オールステージクリアだ！\nキミはオールクリアの栄光を勝ち取った\n第" + Mathf.Min(Game_WarpJudge.deadc + 1, 99999).ToString() + "番目の剣士だっ！\nやりこみ、ありがとう！ 気が向いたら\nまたプレイしてくれ！　　　　　　ダンより", true);
                }
                pbn = -1;
                return;
            }
        }else if(pbn == -1){
            if(storydCT.talkf == false){
                if(Input.anyKeyDown){
                    soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
                    pbn = 0;
                    return;
                }
            }
        }else{
            pbc--;
            // pbc starts at 46, so the first counting frame begins the fade-out and the next scene
            // loads 45 frames later.
            if(pbc == 45){
                FadeChange.isFadeOut = true;
                return;
            }
            if(pbc <= 0){
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                soundM.bgmStop();
                // Leaving xinvit while enddemof[9] is false sets the map statics to zone 9, marks
                // it open and plays demo_0; every other case returns to map.
                if(SceneManager.GetActiveScene().name == "xinvit" && Game_WarpJudge.enddemof[9] == false){
                    Map_ButtonCtrl.zone = 9;
                    Map_ButtonCtrl.course = Shop0_ButtonCtrl.b_wpc[9];
                    Map_ButtonCtrl.openzf[9] = true;
                    Application.LoadLevel("demo_0");
                }else{
                    SceneManager.LoadScene("map");
                }
            }
        }

        return;
    }
}
