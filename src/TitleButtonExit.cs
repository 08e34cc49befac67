using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleButtonExit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void exitGame()
    {
        Application.Quit(); //ゲームを終了する
    }

}
