using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleButtonNormal : MonoBehaviour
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
        SceneManager.LoadScene("PlayNormal", LoadSceneMode.Single); //指定のシーンをロードする
    }
}
