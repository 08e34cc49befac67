using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameStart : MonoBehaviour
{
    bool started;
    public Text gameStartMessage;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 0f; //スタート時点での時間を止める
        started = false; //スタートしていない
        gameStartMessage.text = "Enterでスタート！"; //メッセージを出す
    }

    // Update is called once per frame
    void Update()
    {
        if(!started && Input.GetButtonDown("Submit")) //submitが押されて初めてなら
        {
            Time.timeScale = 1f; //時間を戻す
            started= true; //スタートする
            gameStartMessage.text = ""; //メッセージを消す
        }

        if(!started && Input.GetButtonDown("Cancel"))
        {
            SceneManager.LoadScene("Title"); //["Title"]のシーンに戻る
        }
    }
}
