/*
 * Moves the camera and player between level entries: the arrow keys step currentTarget through
 * target, the player is placed yPlayerPos below the current target, and the camera eases toward
 * that target's x.
 */
using UnityEngine;

public class SelectLevelControl : MonoBehaviour
{
    public int currentTarget;
    public float speed;

    public float yPlayerPos;

    public Transform cam;
    public Transform player;

    public Transform[] target;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Lerp by speed * deltaTime covers a fraction of the remaining gap each frame, keeping y
        // at 1 and z at -10.
        cam.position = Vector3.Lerp(new Vector3(cam.position.x, 1, -10), new Vector3(target[currentTarget].position.x, 1, -10), speed * Time.deltaTime);


        player.position = new Vector3(target[currentTarget].position.x, target[currentTarget].position.y - yPlayerPos ,player.position.z);

        if (Input.GetKeyDown(KeyCode.LeftArrow) && currentTarget > 0) {
            currentTarget -= 1;
        } else if (Input.GetKeyDown(KeyCode.RightArrow) && currentTarget < 9) {
            currentTarget += 1;
        }
    }
}
