/*
 * Unlocks a power-up after three collected items. Start loads the mission flag and the shared item
 * counter from PlayerPrefs, Update shows the count and arms the unlock, and a later player contact
 * saves the unlocked power and the mission flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockPowerUps : MonoBehaviour
{
    public string idMission;
    public string idPowerGets;
    public string panelShow;

    public bool getPower;

    public int completed;
    public int powerGets;
    public int unlockPower;

    public Text txtItem;

    // Start is called before the first frame update
    void Start()
    {
        completed = PlayerPrefs.GetInt(idMission);
        // The counter is read only here, so items taken later in this scene do not change the
        // count until the next load.
        powerGets = PlayerPrefs.GetInt(idPowerGets);
    }

    // Update is called once per frame
    void Update()
    {
        if (completed == 0)
        {
            txtItem.text = powerGets.ToString() + "/3";
            // Only an exact count of 3 arms the unlock; a count of 4 would not.
            if (powerGets == 3)
            {
                getPower = true;
            }
        }
        else
        {
            Destroy(this.gameObject);
        }
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player" && getPower == true)
        {
            PlayerPrefs.SetInt("CheckPowerUps", unlockPower);
            PlayerPrefs.SetInt(panelShow, 1);
            PlayerPrefs.SetInt(idMission, 1);
            
            GetComponent<Animator>().Play("destroy");
            GetComponent<BoxCollider2D>().enabled = false;
            // The sound comes from the third child, which must hold an AudioSource.
            transform.GetChild(2).GetComponent<AudioSource>().Play();

            Destroy(this.gameObject, 2f);
        }
    }


}
