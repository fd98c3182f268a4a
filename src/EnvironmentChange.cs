/*
 * Cycles four word objects and matching sky materials. Every ten seconds of accumulated time it
 * plays the fade animation and, one second later through Invoke, advances the index. Update wraps
 * the index to 0 after 3 and then activates only the matching word and sky material each frame.
 */
using UnityEngine;

public class EnvironmentChange : MonoBehaviour
{
    public GameObject[] words;

    /// <summary>
    /// Starts at 2, so the third word and sky show first; it only changes by whole steps, so the ==
    /// tests match exactly.
    /// </summary>
    float word = 2;

    public Material[] skymt;
    public MeshRenderer sky;

    public Animator fade;

    float changeTime;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        changeTime += 1 * Time.deltaTime;

        if(changeTime >= 10) {
            Invoke("ChangeWord", 1);
            fade.Play("fade");
            changeTime = 0;
        }

        if(word > 3) {
            word = 0;
        }

        if(word == 0) {
            words[0].SetActive(true);
            words[1].SetActive(false);
            words[2].SetActive(false);
            words[3].SetActive(false);
            sky.material = skymt[0];
        }else if (word == 1) {
            words[0].SetActive(false);
            words[1].SetActive(true);
            words[2].SetActive(false);
            words[3].SetActive(false);
            sky.material = skymt[1];
        }else if (word == 2) {
            words[0].SetActive(false);
            words[1].SetActive(false);
            words[2].SetActive(true);
            words[3].SetActive(false);
            sky.material = skymt[2];
        }else if (word == 3) {
            words[0].SetActive(false);
            words[1].SetActive(false);
            words[2].SetActive(false);
            words[3].SetActive(true);
            sky.material = skymt[3];
        }

    }

    void ChangeWord() {
        word += 1;
    }
}
