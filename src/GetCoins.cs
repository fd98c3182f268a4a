/*
 * Handles a crystal pickup touched by the player. Each touch first raises a stored achievement
 * counter. A normal pickup then gives 10 score points and 5 stamina and sends a flying UI text; a
 * bonus pickup gives 50 points and shows a floating +50 label. Score is read from the second child
 * of the object tagged Scripts. For block bomb pickups, the sprite is picked by world from the
 * active scene's build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GetCoins : MonoBehaviour
{
    public bool bonus, blockBomb;
    public GameObject obj, textUi, score2D;
    public Sprite[] coinsSprites;

    Score score;
    PlayerEstamina player;
    int crystalCollect;
    bool boss2;

    SpriteRenderer sprite;

    private void Start()
    {
        score = GameObject.FindGameObjectWithTag("Scripts").transform.GetChild(1).GetComponent<Score>();

        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerEstamina>();

        sprite = GetComponent<SpriteRenderer>();

        if (blockBomb)
        {
            // Build indices 7 to 20, 21 to 34, 35 to 48 and 49 to 59 pick coinsSprites 0 to 3; any
            // other index keeps the sprite already set.
            if (SceneManager.GetActiveScene().buildIndex >= 7 && SceneManager.GetActiveScene().buildIndex <= 20)
            {
                sprite.sprite = coinsSprites[0];
            }

            if (SceneManager.GetActiveScene().buildIndex >= 21 && SceneManager.GetActiveScene().buildIndex <= 34)
            {
                sprite.sprite = coinsSprites[1];
            }

            if (SceneManager.GetActiveScene().buildIndex >= 35 && SceneManager.GetActiveScene().buildIndex <= 48)
            {
                sprite.sprite = coinsSprites[2];
            }

            if (SceneManager.GetActiveScene().buildIndex >= 49 && SceneManager.GetActiveScene().buildIndex <= 59)
            {
                sprite.sprite = coinsSprites[3];
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            crystalCollect = PlayerPrefs.GetInt("AchievementsCrystallCollects");

            // Once the stored count reaches 1001 it is no longer raised.
            if (crystalCollect < 1001)
            {
                crystalCollect += 1;
                PlayerPrefs.SetInt("AchievementsCrystallCollects", crystalCollect);
            }

            if (!bonus)
            {
                other.GetComponent<Player>().sounds[1].Play();

                score.score += 10;

                score.scoreLevel += 10;

                player.estamina += 5;

                // bonus is set on the textUi prefab before instantiating, so the new copy starts
                // with it; 0 makes TextCollect fly the text to the top-left corner.
                textUi.GetComponent<TextCollect>().bonus = 0;

                Instantiate(textUi, transform.position, transform.rotation, Camera.main.transform.GetChild(1).transform);

                Destroy(obj.gameObject);
            }
            else
            {
                score2D.GetComponent<TextScore2D>().txt.text = "+50";
                Instantiate(score2D, transform.position, transform.rotation);

                other.GetComponent<Player>().sounds[2].Play();

                score.score += 50;

                score.scoreLevel += 50;

                textUi.GetComponent<TextCollect>().bonus = 1;

                Instantiate(textUi, transform.position, transform.rotation);

                Destroy(obj.gameObject);
            }
        }
    }
}
