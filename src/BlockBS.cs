using UnityEngine;

public class BlockBS : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter(Collision collision)
    {
        //このオブジェクトにボールがぶつかったら
        if (collision.gameObject.CompareTag("Ball"))
        {
            Destroy(this.gameObject); //ブロックを消す
        }
    }


}
