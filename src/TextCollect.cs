/*
 * Drives the short-lived pickup text spawned by GetCoins. It shows the crystal icon of the current
 * world, chosen by build index. With bonus 0 it flies toward the object tagged TopLeft; otherwise
 * it plays its animation with the second sprite. Each copy is destroyed about one second after it
 * starts updating.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TextCollect : MonoBehaviour
{
    public float speed;
    public GameObject[] sprites, crystals;

    [HideInInspector]
    public int bonus;

    Transform topLeft;
    public Animator anim;

    private void Start()
    {
        anim = GetComponent<Animator>();

        topLeft = GameObject.FindGameObjectWithTag("TopLeft").transform;

        // Build indices 7–20, 21–34, 35–48 and 49–59 turn on crystals 0 to 3 and the rest off;
        // outside these ranges the prefab's states stay.
        if(SceneManager.GetActiveScene().buildIndex >= 7 && SceneManager.GetActiveScene().buildIndex <= 20)
        {
            crystals[0].SetActive(true);
            crystals[1].SetActive(false);
            crystals[2].SetActive(false);
            crystals[3].SetActive(false);
        }

        if (SceneManager.GetActiveScene().buildIndex >= 21 && SceneManager.GetActiveScene().buildIndex <= 34)
        {
            crystals[0].SetActive(false);
            crystals[1].SetActive(true);
            crystals[2].SetActive(false);
            crystals[3].SetActive(false);
        }

        if (SceneManager.GetActiveScene().buildIndex >= 35 && SceneManager.GetActiveScene().buildIndex <= 48)
        {
            crystals[0].SetActive(false);
            crystals[1].SetActive(false);
            crystals[2].SetActive(true);
            crystals[3].SetActive(false);
        }

        if (SceneManager.GetActiveScene().buildIndex >= 49 && SceneManager.GetActiveScene().buildIndex <= 59)
        {
            crystals[0].SetActive(false);
            crystals[1].SetActive(false);
            crystals[2].SetActive(false);
            crystals[3].SetActive(true);
        }
    }

    private void Update()
    {
        // Any bonus other than 0 takes the animated path.
        if(bonus == 0)
        {
            anim.enabled = false;

            transform.position = Vector2.MoveTowards(transform.position, topLeft.position, speed * Time.deltaTime);
        }
        else
        {
            anim.enabled = true;

            sprites[0].SetActive(false);
            sprites[1].SetActive(true);
        }

        Destroy(gameObject, 1);
    }
}
