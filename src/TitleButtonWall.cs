using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleButtonWall : MonoBehaviour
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
        SceneManager.LoadScene("PlayWallMove", LoadSceneMode.Single); //指定のシーンをロードする
    }
}
