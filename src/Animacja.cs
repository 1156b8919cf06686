using System.Collections.Generic;
using UnityEngine;

public class Animacja : MonoBehaviour
{
    SpriteRenderer sr;
    public int zwolnienie;
    int licznik = 0, licznik1 = 0;
    public List<Sprite> clips;
    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();    
    }

    // Update is called once per frame
    void Update()
    {
        licznik++;
        // Integer division gives frames per sprite, so zwolnienie must be at least clips.Count;
        // with 60 and 6 clips, the sprite changes every 10 frames.
        if (licznik % (zwolnienie / clips.Count) == 0)
        {
            if (licznik1 < clips.Count)
            {
                sr.sprite = clips[licznik1++];
            }
            else
            {
                sr.sprite = clips[0];
                // Clip 0 was just shown, so the next step shows clip 1.
                licznik1 = 1;
            }
        }
    }
}
