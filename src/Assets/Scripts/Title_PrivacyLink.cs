/*
 * Opens the privacy-policy page in the device's browser whenever a left click or tap lands on this
 * object's collider; clicks anywhere else do nothing.
 */
using UnityEngine;

public class Title_PrivacyLink : MonoBehaviour
{
    private Vector2 tp;
    private Collider2D col;

    // Update is called once per frame
    void Update()
    {

        //ユーザータップ
        if(Input.GetMouseButtonDown(0)){
            tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            col = Physics2D.OverlapPoint(tp);
            if(col != null){
                if(col.gameObject == gameObject){
                    Application.OpenURL("https://sites.google.com/view/brinobex/unity/privacy");
                }
            }
        }

        return;
    }
}
