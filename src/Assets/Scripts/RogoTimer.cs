/*
 * Splash scene: if any of the four File_n_Per save keys exists, it shows a random one of the first
 * 12 logo sprites. It starts BGM at the saved volume (default 2), then counts frames: fade in on
 * frame 1, fade out at 200, load title at 240.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RogoTimer : MonoBehaviour {
	//ロゴ表示時間計測用
	int rogocnt;

	public Sprite[] Chr;

	void Start () {
		if(PlayerPrefs.HasKey("File_0_Per") || PlayerPrefs.HasKey("File_1_Per") || PlayerPrefs.HasKey("File_2_Per") || PlayerPrefs.HasKey("File_3_Per")) {
			GameObject.Find("rogo").GetComponent<SpriteRenderer>().sprite = Chr[Random.Range(0, 12)];
		}

		GameObject.Find("SoundManager").GetComponent<SoundManager>().bgmPlay(0, 0.25f * PlayerPrefs.GetInt("BGMVolume", 2));

		rogocnt = 0;
	}
	

	void Update () {
		rogocnt++;
		if(rogocnt == 1) {
			FadeChange.isFadeIn = true;
		} else if(rogocnt == 200) {
			FadeChange.isFadeOut = true;
		} else if(rogocnt == 240) {
			SceneManager.LoadScene("title");
		}
	}
}
