/*
 * Each frame while the player can move, enables the first sound only while the left or right arrow
 * is held.
 */
using UnityEngine;

public class PlayerSounds : MonoBehaviour
{
    public Player player;
    public AudioSource[] sounds;

    void Start()
    {
    }

    void Update()
    {
        if (player.move)
        {
            if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow))
            {
                sounds[0].enabled = true;
            }
            else
            {
                sounds[0].enabled = false;
            }
        }
    }
}
