using UnityEngine;

public class EffectOffsetMaterial : MonoBehaviour
{
    float xOffset;

    MeshRenderer material;

    // Start is called before the first frame update
    void Start()
    {
        material = GetComponent<MeshRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Uses the offset from the previous frame; reading material makes a per-renderer copy.
        material.material.mainTextureOffset = new Vector2(xOffset, 0);

        // Scrolls at 0.2 per second idle, faster (0.3) holding left and slower (0.1) holding
        // right, so the sky seems to move against the player.
        if (Input.GetAxis("Horizontal") == 0) {
            xOffset += 0.2f * Time.deltaTime;
        }
        else if(Input.GetAxis("Horizontal") < 0) {
            xOffset += 0.3f * Time.deltaTime;
        }else if (Input.GetAxis("Horizontal") > 0) {
            xOffset += 0.1f * Time.deltaTime;
        }

    }
}
