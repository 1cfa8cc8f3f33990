/*
 * Loops the hero's menu animation, changing the sprite every 0.2 s.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroInMenu : MonoBehaviour
{
    public List<Sprite> heroAnim;
    private SpriteRenderer mSpriteRender;
    private float changeSpriteTime = 0.2f;
    private float startTimeChangeSprite;
    private int spriteIndex;
    void Start()
    {
        mSpriteRender = GetComponent<SpriteRenderer>();
        startTimeChangeSprite = Time.time;
        spriteIndex = 0;
    }

    // Update is called once per frame
    void Update()
    {
        float passTime = Time.time - startTimeChangeSprite;
        if (passTime > changeSpriteTime)
        {
            startTimeChangeSprite = Time.time;
            changeNextSprite(heroAnim);
        }
    }

    private void changeNextSprite(List<Sprite> sprites)
    {

        // The index wraps before the read, so with 3 sprites the order is 0, 1, 2, 0 and so on.
        if (spriteIndex >= sprites.Count)
        {
            spriteIndex = 0;
        }

        mSpriteRender.sprite = sprites[spriteIndex];

        spriteIndex++;

    }
}
