using UnityEngine;
using UnityEngine.UI;

public class ResetText : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        this.GetComponent<Text>().text = ""; //テキストの削除
    }

    // Update is called once per frame
    void Update()
    {

    }
}
