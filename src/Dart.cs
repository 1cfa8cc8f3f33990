/*
 * Moves a dart spawned by an enemy toward the hero's live position and cycles its sprites while
 * moving. MoveToHero sets the target and starts the flight. The hero's trigger handler removes the
 * dart on contact.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class Dart : MonoBehaviour
{
    public enum DartState
    {
        IDLE, MOVE
    }
   
    private BaseHero hero;
    public List<Sprite> animMove;

    private float moveSpeed = 3;
    public DartState pState;
    private float startTime;
    private float journeyLength;
    private int spriteIndex;
    
    private float startAnimTime;

    private SpriteRenderer mSpriteRenderer;

    void Start()
    {
        mSpriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        
        if(pState == DartState.MOVE) {
            Debug.Log("Dart move");

            // The fraction is based on the starting distance. For example, a distance of 3 at
            // speed 3 reaches fraction 1 after 1 s, and Lerp clamps above 1. Because it reads the
            // hero's current position, the dart follows the hero if it moves.
            float distCovered = (Time.time - startTime) * moveSpeed;
            float fracJourney = distCovered / journeyLength;
            transform.position = Vector3.Lerp(transform.position, hero.transform.position, fracJourney);

            if (spriteIndex >= animMove.Count) {
                spriteIndex = 0;
            }
            // The dart advances one sprite per Update, so the animation rate depends on the frame
            // rate.
            mSpriteRenderer.sprite = animMove[spriteIndex];
            spriteIndex++;
        }

    }

    public void MoveToHero(BaseHero aHero)
    {
        hero = aHero;
        pState = DartState.MOVE;
        startTime = Time.time;
        journeyLength = Vector3.Distance(transform.position, hero.transform.position);
    }
}
