/*
 * Ends a round when a Ball-tagged object touches this object: the ball is removed, a message shows
 * and time stops; afterwards Submit replays the current scene and Cancel returns to the title.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    bool isGameOver;
    public Text gameOverMessage;
    // Update is called once per frame
    void Update()
    {
        if (isGameOver && Input.GetButtonDown("Submit"))　//Enterが押されたら
        {
            // Time.timeScale is global and stays across scene loads, so both branches set it back
            // to 1 before loading.
            Time.timeScale = 1f; //時間を戻す
            SceneManager.LoadScene(SceneManager.GetActiveScene().name); //シーン名をロードする
            isGameOver = false; //isGameOverをfalseにする
        }

        if(isGameOver && Input.GetButtonDown("Cancel"))
        {
            Time.timeScale = 1f; //時間を戻す
            isGameOver = false; //isGameOverをfalseにする
            SceneManager.LoadScene("Title"); //タイトルに戻る
        }
    }

    void OnCollisionEnter(Collision collision)//衝突オブジェクトに合わせて表示を変える
    {
        if (collision.gameObject.CompareTag("Ball"))
        {
            gameOverMessage.text = "Game Over"; //メッセージを表示
            Destroy(collision.gameObject); //ボールを破壊する
            Time.timeScale = 0f; //時間を止める
            isGameOver = true; //isGameOverをtrueにする
        }
    }
}
