using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleButtonPlay : MonoBehaviour
{
    public GameObject stageButtons, exitButtons;
    // Start is called before the first frame update
    void Start()
    {
        this.stageButtons.SetActive(false); //ステージボタンを非表示
        this.gameObject.SetActive(true); //自分を表示
        this.exitButtons.SetActive(true); //exitボタンを表示
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SwitchScene()
    {
        this.stageButtons.SetActive(true); //ステージボタンを表示
        this.gameObject.SetActive(false); //自分を非表示
        this.exitButtons.SetActive(false); //exitボタンを非表示
    }
}
