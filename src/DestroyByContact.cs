/*
 * On touching anything not tagged Boundary, spawns an explosion, sets the game-over flag, destroys
 * this object and clears the four movement pressing flags.
 */
using UnityEngine;

public class DestroyByContact : MonoBehaviour
{
    public GameObject explosion;
    public int scoreValue;
    private GameManagers gameManager;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Boundary")
        {
            return;
        }

        Instantiate(explosion, this.transform.position, this.transform.rotation);

        GameManagers.isGameOver = true;

        Destroy(this.transform.gameObject);

        // These flags are static, so without this reset they would keep their values after this
        // object is destroyed.
        MoveUp.pressing = false;
        MoveDown.pressing = false;
        MoveLeft.pressing = false;
        MoveRight.pressing = false;
    }
}
