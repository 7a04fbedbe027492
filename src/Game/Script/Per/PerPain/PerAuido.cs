/*
 * Hides its GameObject on any frame its AudioSource is not playing.
 */
using UnityEngine;

//音效播放物体

public class PerAuido : MonoBehaviour
{
    void Update()
    {
        if (!transform.GetComponent<AudioSource>().isPlaying)
        {
            gameObject.SetActive(false);
        }
    }
}
