using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleButtonBall : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SwitchScene()
    {
        SceneManager.LoadScene("PlayBallSpeed", LoadSceneMode.Single); //指定のシーンをロードする
    }
}
