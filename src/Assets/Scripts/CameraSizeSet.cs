/*
 * On iOS and Android, each frame stores the screen size and sets the orthographic size: 1.2 when
 * height/30 ≤ width/50, otherwise 1.2 times that ratio, e.g. 1080×1920 gives about 3.56.
 */
using UnityEngine;

public class CameraSizeSet : MonoBehaviour
{
    public static int screenw, screenh;
    void Update()
    {
        if(Application.platform== RuntimePlatform.IPhonePlayer || Application.platform== RuntimePlatform.Android)
        {
            screenw = Screen.width;
            screenh = Screen.height;
            float ct = screenh / 30f / (screenw / 50f);
            if (ct <= 1f)
                this.GetComponent<Camera>().orthographicSize = 1.2f;
            else
                this.GetComponent<Camera>().orthographicSize = screenh / 30f / (screenw / 50f) * 1.2f;
        }
    }
}
