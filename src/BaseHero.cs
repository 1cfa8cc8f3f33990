/*
 * Controls the player's hero: it animates idle frames, reads a left or right tap or the A/D keys,
 * and checks that side against the front enemy in the shared queue. On a match it kills that
 * enemy, tells the next one to prepare a throw, adds a point and lunges toward the kill position
 * for a short time. On a mismatch the front enemy throws a dart at once. Contact with an object
 * tagged "dart" moves the hero to DIE and opens the game-over screen. Input is read only in IDLE
 * and FIGHT.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BaseHero : MonoBehaviour
{
    /// <summary>
    /// The lunge speed in world units per second. It is divided by journeyLength to get the lerp
    /// fraction.
    /// </summary>
    private float speed = 4;
    public ScenePlayManager sceneManager;
	/// <summary>
	/// The idle sprite changes every 0.4 s. moveBackIdleTime ends a lunge after the same span.
	/// </summary>
	private float changeSpriteTime = 0.4f;
	private float moveBackIdleTime = 0.4f;
	public enum HeroState
	{
		PREPARE_IDLE,IDLE, STOP,FIGHT,DIE
	}

    private int frameCount;

    private HeroState mHeroState;
    private Vector3 moveTarget;
    private float startTime;
    private float journeyLength;
    private SpriteRenderer mSpriteRender;
    private int spriteIndex;
    private float startTimeChangeSprite;
    private bool isHandleKey;
    public List<Sprite> animAttack;
    public List<Sprite> animIdle;

    // Use this for initialization
    void Start()
    {
        mSpriteRender = GetComponent<SpriteRenderer>();
        setHeroState(HeroState.IDLE);

    }

    // Update is called once per frame
    void Update()
    {
        switch (mHeroState)
        {
            case HeroState.FIGHT:
                // Lerp starts from the current position each frame and uses a growing fraction, so
                // the hero eases in. For example, with journeyLength 2 the fraction reaches 0.5
                // after 0.25 s and 1 after 0.5 s.
                float distCovered = (Time.time - startTime) * speed;
                float fracJourney = distCovered / journeyLength;
                transform.position = Vector3.Lerp(transform.position, moveTarget, fracJourney);

                // The lunge lasts 0.4 s, even if the target has not been reached yet.
                if (Time.time - startTime > moveBackIdleTime) {
                    setHeroState(HeroState.IDLE);
                    
                }
                isHandleKey = true;
                break;

            case HeroState.IDLE:
                float passTime = Time.time - startTimeChangeSprite;
                if (passTime > changeSpriteTime) {
                    startTimeChangeSprite = Time.time;
                    changeNextSprite(animIdle);
                }
                isHandleKey = true;
                break;
            // It uses the same idle animation as IDLE, but isHandleKey is false, so taps are
            // ignored.
            case HeroState.PREPARE_IDLE:
                float passTime2 = Time.time - startTimeChangeSprite;
                if (passTime2 > changeSpriteTime)
                {
                    startTimeChangeSprite = Time.time;
                    changeNextSprite(animIdle);
                }
                isHandleKey = false;
                break;
			case HeroState.DIE:
				isHandleKey = false;
                break;
            default:
                break;
        }

        // STOP has no case here, so the previous frame's isHandleKey value carries over.
        if (isHandleKey)
        {
            handleKey();
        }
    }

	public void resetHero(){
		transform.position = new Vector3(0.1f,-4.62f,0);
	}
    public void actStopHero() {

    }

    public void actKick() {

    }
	public void actDie() {
		Debug.Log ("Hero die");
		mHeroState = HeroState.DIE;

		sceneManager.showGameOverScreen();

	}

	public void actPlay(){
		Debug.Log ("Hero ready");
		mHeroState = HeroState.IDLE;
	}

    private void handleKey() {
        // A mouse press takes priority over the keys in the same frame. Taps exactly on the
        // midline count as right.
        if (Input.GetMouseButtonDown(0)){
            if (Input.mousePosition.x<Screen.width/2) { //Left
                Debug.Log("Mouse is left");
                checkEnemy(Singleton.FingerState.LEFT);
            } else { // Right
                Debug.Log("Mouse is right");
                checkEnemy(Singleton.FingerState.RIGHT);
            }
        } else
        if (Input.GetKeyDown(KeyCode.A))
        { //Left
            checkEnemy(Singleton.FingerState.LEFT);
        }
        else if (Input.GetKeyDown(KeyCode.D))
        { //Right
            checkEnemy(Singleton.FingerState.RIGHT);
        }
    }

	void OnTriggerEnter2D(Collider2D collision){
        Debug.Log("trigger coll");
        if (collision.gameObject.tag.Equals("dart"))
        {
            // The dart is destroyed here before death; the collision handler below does not
            // destroy it.
            Destroy(collision.gameObject);
            actDie();
        }
	}

	void OnCollisionEnter2D(Collision2D collision){
        Debug.Log("Enter coll");
        if (collision.gameObject.tag.Equals("dart")) {
            Debug.Log("Enter coll");
            actDie();
        }
    }

	public void checkEnemy(Singleton.FingerState aState)
    {
        
            
            // This needs at least two queued enemies, because NextEnemy reads index 1 and a List
            // throws on an index out of range.
            BaseEnemy enemy = Singleton.Instance.currentFirstEnemy();
            if (enemy.fingerState == aState)
            {
                // The next enemy is fetched before actDie removes the head, so after removal it
                // becomes the new front.
                BaseEnemy enemy2 = Singleton.Instance.NextEnemy();
                
                enemy2.actPrepareThrow();
                // A new hit during an unfinished lunge first snaps the hero to the old target, so
                // the new journey starts there.
                if(mHeroState == HeroState.FIGHT && transform.position != moveTarget) {
                    transform.position = moveTarget;
                }
				enemy.attackedEffect.showEffect();

                enemy.actDie();
                sceneManager.updateScore(1);

                // setHeroState runs before startTime and moveTarget are set. When coming from
                // IDLE, this resets spriteIndex to the first attack frame.
                setHeroState(HeroState.FIGHT);
                startTime = Time.time;
                moveTarget = enemy.transform.position;
                // journeyLength is measured after any snap, so it is the distance from the
                // previous kill to this one.
                journeyLength = Vector3.Distance(transform.position, moveTarget);
            }
            else
            {
				enemy.actInstantDart ();
            }

        // One attack frame is shown for each tap, not on a timer. It also runs after a wrong tap
        // if a lunge is still active.
        if(mHeroState == HeroState.FIGHT) {
            changeNextSprite(animAttack);
        }
        
    }

    private void changeNextSprite(List<Sprite> sprites)
    {

        // spriteIndex is shared by the idle and attack lists. Wrapping before the read keeps it in
        // range when the code switches to a shorter list.
        if (spriteIndex >= sprites.Count)
        {
            spriteIndex = 0;
        }

        mSpriteRender.sprite = sprites[spriteIndex];

        spriteIndex ++;

    }

	public void setHeroState(HeroState state)
	{
		// The check uses the old state. A FIGHT-to-FIGHT or FIGHT-to-IDLE change keeps the index,
		// so repeated hits step through attack frames 0, 1, 2 and so on.
		if(mHeroState != HeroState.FIGHT) {
            spriteIndex = 0;
        }
		mHeroState = state;
	}

	public bool isDie() {
		return mHeroState == HeroState.DIE;
	}
}
