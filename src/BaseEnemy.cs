/*
 * Runs one enemy through idle, throw preparation, instant throw and death, each shown as a timed
 * sprite sequence. The hero calls actPrepareThrow on the next enemy in line, which plays the throw
 * frames and then spawns a dart. A wrong-side tap calls actInstantDart instead, which spawns a
 * dart at once. actDie lowers HP and recolours a survivor; at zero it pops the shared enemy queue
 * and plays the death frames, then deactivates the object so the pool can reuse it. Both
 * animations share frameCount, startTime and timePerFrame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BaseEnemy : MonoBehaviour
{
    public enum EnemyState {
        IDLE,PREPARE,THROW,DIE
    }
    public Singleton.FingerState fingerState;
    public List<Sprite> animThrows;
	public List<Sprite> animDie;
	public GameObject dartPrefab;
	public EnemyState pState;

	public EnemyEffectAttack attackedEffect;
	public float timePrepareThrow = 1.5f;
	public int enemyHP = 1;

	private SpriteRenderer mainSpriteRender;
    private float passTime;
    private float startTime;
    private float timePerFrame;
    private int frameCount;
    // Use this for initialization
    void Start()
    {
      
        mainSpriteRender = GetComponent<SpriteRenderer>();
        pState = EnemyState.IDLE;
        // Both animations advance at this pace: for example, 1.5 s over 5 throw frames gives 0.3 s
        // per frame.
        timePerFrame = timePrepareThrow / animThrows.Count;


    }

    // Update is called once per frame
    void Update()
    {
		switch (pState) {
		case EnemyState.IDLE:
		
			break;
		case EnemyState.PREPARE:
                if (frameCount >= animThrows.Count) {
				frameCount = 0;
				pState = EnemyState.IDLE;

				// The dart spawns only after every throw frame has been shown. nextSprite below
				// still runs this frame with frameCount back at 0.
				CreateDart();
			}
			nextSprite(animThrows);
                
            
			break;

		case EnemyState.DIE:
                if (frameCount >= animDie.Count) {
				frameCount = 0;

				// resetEnemy restores HP 1 and the first throw sprite before deactivation, so the
				// next use from the pool starts clean.
				resetEnemy();

				this.gameObject.SetActive(false);
                }
                nextSprite(animDie);
                
            break;
        default:
            break;
        }
    }


	private void nextSprite(List<Sprite> sprites){
		float curTime = Time.time;
		passTime = curTime - startTime;
		//Thời gian trôi qua
		//thời gian trôi qua > thời gian giữ hình > đổi hình
		//reset lại thời gian
		if (passTime > timePerFrame) {
			
			startTime = curTime;

			mainSpriteRender.sprite = sprites [frameCount];

			frameCount ++;
		}
	}

	public void actInstantDart(){
		// THROW has no case in Update, so the enemy stays frozen on its last throw frame, and this
		// early return limits it to one dart.
		if (pState == EnemyState.THROW) {
			return;
		}
		mainSpriteRender.sprite = animThrows [animThrows.Count-1];
		pState = EnemyState.THROW;

		CreateDart ();
	}

	public void actPrepareThrow(){
		pState = EnemyState.PREPARE;
	}
    public void actFlyOut() {

    }

    public void actDie() {
		Debug.Log ("Die");


		enemyHP--;
		if (enemyHP <= 0) {
			// The queue drops its head, not this instance, so this relies on the dying enemy being
			// first in line.
			Singleton.Instance.removeEnemy (this);
			frameCount = 0;
			pState = EnemyState.DIE;
		} else {
			SetColorByEnemyHP ();
		}
    }

	public void resetEnemy(){
		
		pState = EnemyState.IDLE;
		// A pooled enemy can be reset before its Start has run, so the renderer is fetched here as
		// well.
		if(mainSpriteRender == null) {mainSpriteRender = GetComponent<SpriteRenderer>();}
		enemyHP = 1;
		frameCount = 0;
		mainSpriteRender.sprite = animThrows [0];
	}

	public void RandomHPByIndex(int index){
		enemyHP = RandomHelper.Instance.RandomEnemyHpByIndex (index);

		SetColorByEnemyHP ();
	}

	/// <summary>
	/// A value of 1 gives white, 2 green and 3 red. Any other HP leaves the colour unchanged.
	/// </summary>
	public void SetColorByEnemyHP(){
		if (enemyHP == 1) {
			mainSpriteRender.color = Color.white;
		} else if (enemyHP == 2) {
			mainSpriteRender.color = MyConstant.enemy2HPcolor;
		} else if(enemyHP == 3) {
			mainSpriteRender.color = MyConstant.enemy3HPcolor;
		}
	}

	public void CreateDart() {
		
		BaseHero hero = FindObjectOfType<BaseHero> ();
		// A dead hero gets no further darts.
		if(!hero.isDie()) {
			hero.actStopHero ();
			GameObject dart = Instantiate (dartPrefab);
			dart.transform.position = transform.position;

			Dart d = dart.GetComponent<Dart> ();
			d.MoveToHero (hero);
		}

	}

}
