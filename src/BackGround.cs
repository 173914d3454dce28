using UnityEngine;

public class BackGround : MonoBehaviour
{
    public int numPanels = 4;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.down * speed * Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.name == "BGLooper")
        {
            float spriteSizeScale = GetComponent<BoxCollider2D>().size.y - 0.01f;
            Vector3 pos = transform.position;
            // Moves the panel up by numPanels panel heights. For example, a collider height of
            // 10.42 gives (10.41 - 0.41) * 4 = 40.
            pos.y += (spriteSizeScale - 0.41f) * numPanels;
            transform.position = pos;
        }
    }

    /// <summary>
    /// Static, so every panel scrolls at the same rate and stays aligned.
    /// </summary>
    public static int speed = 2;
}
