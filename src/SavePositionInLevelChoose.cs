/*
 * Restores and saves the player's spot on a level-selector map for each scene. Start records the
 * scene as LastLevelPlayed, moves the player to the saved position and snaps the camera's x to it.
 * Update writes the current position back to PlayerPrefs while E is held and the Player's jumpT is
 * true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SavePositionInLevelChoose : MonoBehaviour
{

    public Transform player;
    Player playerS;

    Transform cameraPLayer;

    [HideInInspector]
    public float x, y, z;

    // Start is called before the first frame update
    void Start()
    {
        playerS = player.GetComponent<Player>();


        cameraPLayer = GameObject.FindGameObjectWithTag("MainCamera").transform;

        PlayerPrefs.SetString("LastLevelPlayed", SceneManager.GetActiveScene().name);

        // Keys end with the scene name, and GetFloat returns 0 when nothing is saved, so a first
        // visit starts at the origin.
        x = PlayerPrefs.GetFloat("xPositionPlayer" + SceneManager.GetActiveScene().name);
        y = PlayerPrefs.GetFloat("yPositionPlayer" + SceneManager.GetActiveScene().name);
        z = PlayerPrefs.GetFloat("zPositionPlayer" + SceneManager.GetActiveScene().name);

        player.position = new Vector3(x, y, z);

        cameraPLayer.position = new Vector3(x, cameraPLayer.position.y, cameraPLayer.position.z);

    }

    // Update is called once per frame
    void Update()
    {

        x = player.position.x;
        y = player.position.y;
        z = player.position.z;


        if (Input.GetKey("e") && playerS.jumpT) {
            PlayerPrefs.SetFloat("xPositionPlayer" + SceneManager.GetActiveScene().name, x);
            PlayerPrefs.SetFloat("yPositionPlayer" + SceneManager.GetActiveScene().name, y);
            PlayerPrefs.SetFloat("zPositionPlayer" + SceneManager.GetActiveScene().name, z);
        }
    }
}
