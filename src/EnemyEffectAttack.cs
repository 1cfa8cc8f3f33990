/*
 * Plays a one-shot hit animation on a child object. Start hides it, showEffect activates it, and
 * Update shows one frame per Update. After the last frame it resets and deactivates the object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EnemyEffectAttack : MonoBehaviour
{
    public List<Sprite> animEffect;
	private bool isShowEffect;
    private int spriteIndex;
    private SpriteRenderer mSpriteRenderer;

	void Start()
    {
        mSpriteRenderer = GetComponent<SpriteRenderer>();
		isShowEffect = false;
		this.gameObject.SetActive (false);
	}

    // Update is called once per frame
    void Update()
    {
		if (isShowEffect) {
			// The end check runs before drawing, so every frame is shown once before the object is
			// hidden.
			if (spriteIndex >= animEffect.Count) {
				isShowEffect = false;
				this.gameObject.SetActive(false);
				spriteIndex = 0;
				return;
			}
			mSpriteRenderer.sprite = animEffect [spriteIndex];
			spriteIndex++;
		}
    }

	public void showEffect() {
		isShowEffect = true;
		this.gameObject.SetActive (true);
	}

}
