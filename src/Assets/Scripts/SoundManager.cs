using UnityEngine;

/// <summary>
/// The first instance is kept in playing. Later copies destroy themselves, so the BGM carries
/// across scene loads.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public AudioClip[] bgm;     //BGM 22曲(0～21)
    public AudioClip[] se;      //効果音 58個(0～57)

    private static SoundManager playing;    //DontDestroyOnLoadで前のシーンから持ち越したもの
    private AudioSource bgmAS, seAS;

    void Awake()
    {
        //前のシーンから鳴らし続けているものがあれば、そちらを使う
        if (playing != null)
        {
            // Deactivating first hides the copy from GameObject.Find this frame, before Destroy
            // takes effect.
            gameObject.SetActive(false);
            Destroy(gameObject);
            return;
        }
        playing = this;
        bgmAS = gameObject.AddComponent<AudioSource>();
        bgmAS.loop = true;
        // A separate source lets PlayOneShot effects play without replacing the looping BGM clip.
        seAS = gameObject.AddComponent<AudioSource>();
    }

    //BGM再生(曲番号、音量)
    public void bgmPlay(int track, float vol)
    {
        bgmAS.clip = bgm[track];
        bgmAS.volume = vol;
        bgmAS.Play();
    }

    //BGM停止
    public void bgmStop()
    {
        bgmAS.Stop();
    }

    //BGM再生中かどうか
    public bool bgmCheck()
    {
        return bgmAS.isPlaying;
    }

    //再生中のBGMの音量変更
    public void bgmVolC(float vol)
    {
        bgmAS.volume = vol;
    }

    //効果音再生(効果音番号、音量)
    public void sePlay(int se, float vol)
    {
        seAS.PlayOneShot(this.se[se], vol);
    }
}
