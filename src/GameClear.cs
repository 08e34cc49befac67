using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameClear : MonoBehaviour
{
    Transform myTransform;
    bool isGameClear;
    public Text gameClearMessage;
    // Start is called before the first frame update
    void Start()
    {
        myTransform = this.transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (myTransform.childCount == 0)
        {
            gameClearMessage.text = "Game Clear!!";　//メッセージを表示する
            Time.timeScale = 0f; //時間を止める
            isGameClear = true; //isGameClearをtrueにする
        }

        if (isGameClear && Input.GetButtonDown("Submit")) //submit…Enterが押された
        {
            Time.timeScale = 1f; //時間を戻す
            isGameClear = false; //isGameClearをfalseにする
            SceneManager.LoadScene(SceneManager.GetActiveScene().name); //ゲットシーンネームでシーンをロードする
        }

        if(isGameClear&& Input.GetButtonDown("Cancel"))
        {
            Time.timeScale= 1f; //時間を戻す
            isGameClear= false; //isGameClearをfalseにする
            SceneManager.LoadScene("Title"); //タイトルに戻る
        }
    }
}
