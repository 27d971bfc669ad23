/*
 * Runs one round of a two-sided fighting game: it spawns enemies from both sides in waves, turns
 * taps, clicks or A/D keys into attacks on the nearest enemy on that side, keeps the score, and
 * moves this camera object after the player object pa. Update drives each frame: it redraws wave
 * settings when the spawn counter enem reaches stage, keeps one pending spawn coroutine per side,
 * and routes touches to left() or right(). Those two pick an animation trigger from the distance
 * to the target found by FindClosestEnemyl or FindClosestEnemyr, then either land the hit or dash
 * into empty space. When playern.dead turns true, LateUpdate shows the menu once and on some
 * rounds asks for an interstitial ad. Static fields keep their values across scene reloads, so
 * Start resets the per-round ones.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;
public class stick : MonoBehaviour
{
    private int xx = 20;
    private int yy = 40;

   
    /// <summary>
    /// Stays true until LateUpdate has reacted to playern.dead once; Start sets it back for each
    /// round.
    /// </summary>
    private bool deathUnhandled = true;
    private bool th;
    // Use this for initialization
    public GameObject shocks, shockss, white;
    /// <summary>
    /// Only ever incremented, in Start, and static, so it counts rounds across scene reloads;
    /// WaitInterstitial shows an ad when it is a multiple of 4.
    /// </summary>
    public static int internTurn = 0;
    /// <summary>
    /// Resets per-round state, because count and the Enemy values are static and would otherwise
    /// keep the last round's values after a reload; internTurn is counted up instead of reset, and
    /// a fresh interstitial is requested every round.
    /// </summary>
    void Start()
    {
        backPresses = 0;
        deathUnhandled = true;
        internTurn++;
        interstitialRequested = false;
        count = 0;
        ads = GetComponent<GoogleMobileAdsDemoScript>();
        ads.ReloadInterStitial();
        enem = 0;
        stagenum = 1;
        stage = 20;
        minTime = 0.3f;
        maxTime = 3f;
        offsetx = -0.03f;
        offsety = 7.09f;
        ut.text = string.Empty;
        audio = GetComponent<AudioSource>();
        print(audio);
        // Audio is on unless the "ch" preference is stored as 0; the default of 1 means on when
        // nothing is stored. Update repeats this check every frame, so a change takes effect
        // mid-round.
        if (PlayerPrefs.GetInt("ch", 1) == 0)
            audio.enabled = false;
        else
            audio.enabled = true;
        audio.PlayOneShot(play1, 0.3f);
        wave.GetComponent<Text>().text = "wave " + stagenum.ToString();
        wave.GetComponent<Animator>().SetTrigger("s");
        Enemy.stagenum = 5;
        // Integer Random.Range excludes the upper bound, so this draws 0 or 1: 1 gives 2 and 0
        // gives 3.
        Enemy.stagenum2 = UnityEngine.Random.Range(0, 2) == 1 ? 2 : 3;
        Enemy.stagenum3 = 10;
        enemyTrigger = "r";

    }
    /// <summary>
    /// Animator trigger given to each enemy as it is instantiated; the value "fly" also makes
    /// left() and right() use "sh" instead of the distance tables.
    /// </summary>
    private string enemyTrigger;
    /// <summary>
    /// Fired on the cloud from wave 3 on; Update replaces it with color() at each wave boundary.
    /// </summary>
    private string cloudTrigger = "w";
    /// <summary>
    /// stage is the value of enem at which the current wave ends (20 for wave 1); stagenum is the
    /// wave number shown on screen.
    /// </summary>
    private int stage = 20, stagenum = 1;
    private static Dictionary<string, int> bv;

    /// <summary>
    /// Draws a cloud trigger from 0-9, where 0 yields an empty string. Update calls this while
    /// stagenum is still the ending wave, so in wave 1 it returns "bl", which the wave-2 transition
    /// does not use because it fires "c", and in wave 2 it returns "white", which becomes wave 3's
    /// cloud trigger; from wave 3 on the draw decides.
    /// </summary>
    string color()
    {
        string s;
        int i = UnityEngine.Random.Range(0, 10);
        switch (i)
        {
            case 1:
                s = "r";
                break;
            case 2:
                s = "b";
                break;
            case 3:
                s = "b1";
                break;
            case 4:
                s = "white";
                break;
            case 5:
                s = "bl";
                break;
            case 6:
                s = "v";
                break;
            case 7:
                s = "y";
                break;
            case 8:
                s = "o";
                break;
            case 9:
                s = "g";
                break;
            default:
                s = string.Empty;
                break;
        }
        if (stagenum == 1)
        {
            s = "bl";
        }
        else if (stagenum == 2)
        {
            s = "white";
        }
        return s;
    }

    private string anim;
    public GameObject ani, pa, hit, wave, cloud;

    /// <summary>
    /// Any object whose collider leaves this object's 2D trigger is destroyed, with no tag check.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        Destroy(other.gameObject);
    }
    public float timeTakenDuringLerp = 0.3f;
    private bool _isLerping;
    private Vector3 _startPosition;
    private Vector3 _endPosition;
    private float _timeStartedLerping;
    private float st;
    public string gameId;
    public GameObject menuu;

    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    /// <summary>
    /// SmoothDamp in offset() reads and updates this between frames, so it must persist as a field
    /// for the motion to stay smooth.
    /// </summary>
    private Vector3 followerVelocity;


    /// <summary>
    /// Camera offset from pa, set in Start: the camera aims about 7 units above the player.
    /// </summary>
    private float offsetx;
    private float offsety;
    /// <summary>
    /// Each flag is true while that side has a spawn coroutine waiting, so at most one enemy per
    /// side is pending.
    /// </summary>
    bool isSpawningRight = false, isSpawningLeft = false;

    /// <summary>
    /// Bounds of the random spawn delay in seconds; SpawnObjectRight narrows maxTime as stage
    /// grows.
    /// </summary>
    public float minTime;
    public float maxTime;


    public GameObject enemies;
    private GameObject leftEnemy, rightEnemy;

    public Text ui, ut;
    /// <summary>
    /// Hits landed this round; static, so Start resets it to 0.
    /// </summary>
    public static int count;
    private bool dead;




    private float t;
    public static Color col;
    /// <summary>
    /// Schedules one right-side spawn unless one is pending. StartCoroutine runs the coroutine up
    /// to its first yield before enem++, so SpawnObjectRight sees the count from before this spawn.
    /// </summary>
    public void enemyright()
    {
        if (!isSpawningRight)
        {
            isSpawningRight = true;
            StartCoroutine(SpawnObjectRight(UnityEngine.Random.Range(minTime, maxTime)));
            enem++;
        }
    }
    public void enemyleft()
    {
        if (!isSpawningLeft)
        {
            isSpawningLeft = true;
            StartCoroutine(SpawnObjectLeft(UnityEngine.Random.Range(minTime, maxTime)));
            enem++;
        }
    }
    /// <summary>
    /// Spawns scheduled this round on both sides together; compared with stage to find wave
    /// boundaries.
    /// </summary>
    int enem = 0;
    /// <summary>
    /// Static source taken from this object in Start; the sound effects, the death fade and the
    /// preference toggle all go through it.
    /// </summary>
    public static AudioSource audio;
    public AudioClip play, play1, background;
    /// <summary>
    /// The stage value of the wave just ending, kept so the next stage can be set to waveStart +
    /// 20.
    /// </summary>
    int waveStart = 0;

    /// <summary>
    /// Does the wave bookkeeping with enem as it was when the coroutine started, waits, then spawns
    /// one enemy 70 units left of this object at a fixed height and clears isSpawningLeft. Trace
    /// for wave 1 (stage 20): the spawns started at enem 20 and 21 wait 7 seconds, and the one
    /// started at enem 22 sets stagenum to 2 and stage to 40.
    /// </summary>
    IEnumerator SpawnObjectLeft(float seconds)
    {

        // The two spawns at the wave boundary wait 7 seconds, giving a pause between waves; waveStart
        // keeps the boundary so the next stage is measured from it.
        if (enem == stage || enem == stage + 1)
        {
            seconds = 7;
            if (enem == stage)
            {
                waveStart = stage;
            }
        }
        // Either spawner can reach stage + 2 first and advance the wave; stage then moves 20 past
        // waveStart, e.g. waveStart = 20 gives stage = 40.
        if (enem == stage + 2)
        {
            stagenum++;
            audio.PlayOneShot(play1, 0.7f);
            wave.GetComponent<Text>().text = "wave " + stagenum.ToString();
            wave.GetComponent<Animator>().SetTrigger("s");
            if (stagenum == 2)
            {
                cloud.GetComponent<Animator>().SetTrigger("c");
            }
            else if (stagenum > 2)
            {
                cloud.GetComponent<Animator>().SetTrigger(cloudTrigger);
            }
            stage = waveStart + 20;
        }
        yield return new WaitForSeconds(seconds);
        // Enemy.LaunchDirection is a static read by the new enemy, so it must be set just before Instantiate;
        // the left side uses 1, the right side -1.
        Enemy.LaunchDirection = 1;

        leftEnemy = Instantiate(enemies, new Vector3(transform.position.x - 70, -10.83f, 0), transform.rotation);
        leftEnemy.layer = LayerMask.NameToLayer("TransparentFX");
        leftEnemy.GetComponentInChildren<Animator>().SetTrigger(enemyTrigger);
        // A negative x scale mirrors the left-side enemy; right-side enemies keep the prefab's
        // orientation.
        leftEnemy.transform.localScale = (new Vector3(-1f, 1f, 1f));
        // Cleared only once the enemy exists, so enemyleft cannot schedule another while this one
        // is waiting.
        isSpawningLeft = false;
    }
    /// <summary>
    /// Same bookkeeping and spawn as SpawnObjectLeft, mirrored to x + 70 with LaunchDirection -1;
    /// only this side also retunes the shared delay range.
    /// </summary>
    IEnumerator SpawnObjectRight(float seconds)
    {

        if (enem == stage || enem == stage + 1)
        {
            seconds = 7;
            if (enem == stage)
            {
                waveStart = stage;
            }
        }
        // stage is always a multiple of 20, so only stage 60 passes this test and sets a 1.9 s
        // cap; stages 80 to 160 pass neither test and keep 1.9, and from 180 the cap is 1.5.
        // minTime and maxTime are shared, so left spawns use them too.
        if (stage>40 && stage<80)
        {
            minTime = 0.3f;
            maxTime = 1.9f;
        }
        if (stage>160)
        {
            minTime = 0.3f;
            maxTime = 1.5f;
        }

        // Only one coroutine ever starts with enem equal to stage + 2, so the wave advances once
        // although both sides carry this block.
        if (enem == stage + 2)
            {
            audio.PlayOneShot(play1, 0.7f);
            stagenum++;
            wave.GetComponent<Text>().text = "wave " + stagenum.ToString();
            wave.GetComponent<Animator>().SetTrigger("s");
            if (stagenum == 2)
            {
                cloud.GetComponent<Animator>().SetTrigger("c");
            }
            else if (stagenum > 2)
            {
                cloud.GetComponent<Animator>().SetTrigger(cloudTrigger);
            }
            stage = waveStart + 20;
        }
        yield return new WaitForSeconds(seconds);
        Enemy.LaunchDirection = -1;
        rightEnemy = Instantiate(enemies, new Vector3(transform.position.x + 70, -10.83f, 0), transform.rotation);
        rightEnemy.layer = LayerMask.NameToLayer("Water");
        rightEnemy.GetComponentInChildren<Animator>().SetTrigger(enemyTrigger);
        isSpawningRight = false;

    }
    /// <summary>
    /// Destroys g after the delay; the null and playern.dead checks run once, before waiting, so a
    /// death during the wait does not stop the Destroy.
    /// </summary>
    IEnumerator wait(float seconds, GameObject g)
    {
        if (g != null && !playern.dead)
        {
            yield return new WaitForSeconds(seconds);
            Destroy(g);
        }
    }

    /// <summary>
    /// Returns the nearest Enemy-tagged object left of pa whose Enemy is not dead, or null when pa
    /// is null or none qualifies. Squared distances are compared with a start value of 500, so only
    /// enemies closer than about 22.4 units count: 20 units away (400) qualifies, 23 away (529)
    /// does not. Nothing is cached; every call rescans the scene.
    /// </summary>
    GameObject FindClosestEnemyl()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("Enemy");
        GameObject closest = null;
        float distance = 500;
        foreach (GameObject go in gos)
        {
            if (pa != null)
            {
                if (go.transform.position.x < pa.transform.position.x && go != null && !go.GetComponentInChildren<Enemy>().dead)
                {


                    Vector3 diff = go.transform.position - pa.transform.position;

                    float curDistance = diff.sqrMagnitude;
                    if (curDistance < distance)
                    {
                        closest = go;
                        distance = curDistance;
                    }
                }
            }
        }
        return closest;
    }
    /// <summary>
    /// Mirror of FindClosestEnemyl for enemies right of pa, with the same 500 squared-distance
    /// limit.
    /// </summary>
    GameObject FindClosestEnemyr()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("Enemy");
        GameObject closest = null;
        float distance = 500;
        foreach (GameObject go in gos)
        {
            if (pa != null)
            {
                if (go.transform.position.x > pa.transform.position.x && go != null && !go.GetComponentInChildren<Enemy>().dead)
                {


                    Vector3 diff = go.transform.position - pa.transform.position;

                    float curDistance = diff.sqrMagnitude;
                    if (curDistance < distance)
                    {
                        closest = go;
                        distance = curDistance;
                    }
                }
            }
        }
        return closest;
    }

    /// <summary>
    /// GetKey is true on every frame a key is held, so holding A or D attacks once per frame.
    /// </summary>
    public void key()
    {
        if (Input.GetKey("a"))
        {

            left();
        }
        if (Input.GetKey("d"))
        {
            right();
        }
    }
    /// <summary>
    /// Attacks to the left: picks a trigger from the distance to the nearest living left enemy,
    /// then lands the hit if that enemy is under 15 units away, and otherwise dashes 15 units left.
    /// </summary>
    void left()
    {
        anim = "kl";
        // 0-13, upper bound excluded; each distance band below maps it to a trigger.
        int chance = UnityEngine.Random.Range(0, 14);
        print(chance);
        if (FindClosestEnemyl() != null)
        {
            // d is positive because the target lies left of pa. The bands are open at both ends,
            // so d of exactly 5, 10 or 15 matches none and keeps "kl".
            float d = pa.transform.position.x - FindClosestEnemyl().transform.position.x;
            if (enemyTrigger != "fly")
            {
                if (d < 5)
                {

                    // Close range: chance 12 and 13 fall to the default, so "kl" comes from 0, 2,
                    // 12 and 13.
                    switch (chance)
                    {
                        case 0:
                            anim = "kl";
                            break;
                        case 1:
                            anim = "pl";
                            break;
                        case 2:
                            anim = "kl";
                            break;
                        case 3:
                            anim = "tp1";
                            break;
                        case 4:
                            anim = "sp1";
                            break;
                        case 5:
                            anim = "sk1";
                            break;
                        case 6:
                            anim = "rk1";
                            break;
                        case 7:
                            anim = "d1";
                            break;
                        case 8:
                            anim = "ro1";
                            break;
                        case 9:
                            anim = "owa1";
                            break;
                        case 10:
                            anim = "yaw1";
                            break;
                        case 11:
                            anim = "yoo1";
                            break;
                        default:
                            anim = "kl";
                            break;

                    }
                }

                if (10 > d && d > 5)
                {
                    switch (chance)
                    {
                        case 0:
                            anim = "kl";
                            break;
                        case 1:
                            anim = "pl";
                            break;
                        case 2:
                            anim = "leddy";
                            break;
                        case 3:
                            anim = "tp1";
                            break;
                        case 4:
                            anim = "sp1";
                            break;
                        case 5:
                            anim = "sk1";
                            break;
                        case 6:
                            anim = "rk1";
                            break;
                        case 7:
                            anim = "d1";
                            break;
                        case 8:
                            anim = "ro1";
                            break;
                        case 9:
                            anim = "owa1";
                            break;
                        case 10:
                            anim = "yaw1";
                            break;
                        case 11:
                            anim = "yoo1";
                            break;
                        case 12:
                            anim = "jum1";
                            break;
                        case 13:
                            anim = "han1";
                            break;


                        default:
                            anim = "l";
                            break;

                    }
                }
                // Farther range: only 0-2 have their own cases and 0 also gives "l", so 12 of the
                // 14 draws give "l".
                if (15 > d && d > 10)
                {
                    int i = UnityEngine.Random.Range(0, 3);

                    switch (chance)
                    {
                        case 0:
                            anim = "l";
                            break;
                        case 1:
                            anim = "leddy";
                            break;

                        case 2:
                            anim = "jum";
                            break;

                        default:
                            anim = "l";
                            break;

                    }

                }
                if (d > 15)
                {
                    anim = "kl";
                }
            }
            else
            {
                // Against "fly" enemies the distance is ignored: "sh" is used and a shock effect
                // appears at pa after 0.1 s, whether or not the hit below lands.
                anim = "sh";
                StartCoroutine(ShowShock(0.1f));

            }
        }

        // The finder accepts targets up to about 22.4 units away, but the hit needs under 15, so
        // targets in between take the miss branch.
        if (FindClosestEnemyl() != null && pa.transform.position.x - FindClosestEnemyl().transform.position.x < 15)
        {
            ani.GetComponent<Animator>().SetTrigger(anim);

            st = Time.time;
            StartCoroutine(ShowHit(0.1f, FindClosestEnemyl()));

            // Moves pa to 2 units right of the target, beside it on pa's side, in 0.15 s.
            pa.transform.DOMove(new Vector3(FindClosestEnemyl().transform.position.x+2, pa.transform.position.y, pa.transform.position.z), 0.15f, false);

            // The slide kick sk1 pushes the body left with 100 instead of 1300.
            if (anim != "sk1")
            { FindClosestEnemyl().GetComponent<Rigidbody2D>().AddForce(Vector2.right * -1300); }
            else { FindClosestEnemyl().GetComponent<Rigidbody2D>().AddForce(Vector2.right * -100); }

            count += 1;
            AnimateEnemy(FindClosestEnemyl());
            // Colliders go off and dead is set last: once dead is true the finder skips this
            // enemy, so each earlier FindClosestEnemyl call here still returns the same object.
            foreach (BoxCollider2D collider in FindClosestEnemyl().GetComponents<BoxCollider2D>())
            {
                collider.enabled = false;
            }
            FindClosestEnemyl().GetComponent<Enemy>().dead = true;
            SetCountText();
        }
        else
        {
            // Miss: white flash, the chosen animation, and a 15-unit dash left in 0.15 s.
            white.GetComponent<Animator>().SetTrigger("b");
            ani.GetComponent<Animator>().SetTrigger(anim);
            pa.transform.DOMove(new Vector3(pa.transform.position.x - 15, pa.transform.position.y, pa.transform.position.z), 0.15f, false);

        }
    }
    /// <summary>
    /// Mirror of left() for the right side, with its own trigger tables (for example "pr" and
    /// "reddy" in place of "pl" and "leddy") and forces pointing right.
    /// </summary>
    void right()
    {
        anim = "kr";

        int chance = UnityEngine.Random.Range(0, 14);

        if (FindClosestEnemyr() != null)
        {
            // Measured as target minus pa, so d is positive; the same open bands apply, and
            // exactly 5, 10 or 15 keeps "kr".
            float d = FindClosestEnemyr().transform.position.x - pa.transform.position.x;
            if (enemyTrigger != "fly")
            {
                if (d < 5)
                {

                    // Unlike the left table, chance 12 has its own case ("han"), so only 13 falls
                    // to the default.
                    switch (chance)
                    {
                        case 0:
                            anim = "kr";
                            break;
                        case 1:
                            anim = "kr";
                            break;
                        case 2:
                            anim = "pr";
                            break;
                        case 3:
                            anim = "tp";
                            break;
                        case 4:
                            anim = "sp";
                            break;
                        case 5:
                            anim = "sk";
                            break;
                        case 6:
                            anim = "rk";
                            break;
                        case 7:
                            anim = "d";
                            break;
                        case 8:
                            anim = "ro";
                            break;
                        case 9:
                            anim = "owa";
                            break;
                        case 10:
                            anim = "yaw";
                            break;
                        case 11:
                            anim = "yoo";
                            break;
                        case 12:
                            anim = "han";
                            break;


                        default:
                            anim = "kr";
                            break;

                    }
                }

                if (10 > d && d > 5)
                {
                    switch (chance)
                    {
                        case 0:
                            anim = "pr";
                            break;
                        case 1:
                            anim = "pr";
                            break;
                        case 2:
                            anim = "reddy";
                            break;
                        case 3:
                            anim = "tp";
                            break;
                        case 4:
                            anim = "sp";
                            break;
                        case 5:
                            anim = "sk";
                            break;
                        case 6:
                            anim = "rk";
                            break;
                        case 7:
                            anim = "d";
                            break;
                        case 8:
                            anim = "ro";
                            break;
                        case 9:
                            anim = "owa";
                            break;
                        case 10:
                            anim = "yaw";
                            break;
                        case 11:
                            anim = "yoo";
                            break;
                        case 12:
                            anim = "jum1";
                            break;
                        case 13:
                            anim = "han";
                            break;


                        default:
                            anim = "pr";
                            break;

                    }
                }
                if (15 > d && d > 10)
                {
                    int i = UnityEngine.Random.Range(0, 3);

                    switch (chance)
                    {
                        case 0:
                            anim = "r";
                            break;
                        case 1:
                            anim = "reddy";
                            break;

                        case 2:
                            anim = "jum1";
                            break;

                        default:
                            anim = "r";
                            break;

                    }



                }
                if (d > 15)
                {
                    anim = "kr";
                }
            }
            else
            {
                anim = "sh";
                StartCoroutine(ShowShock(0.1f));

            }
        }
        if (FindClosestEnemyr() != null && FindClosestEnemyr().transform.position.x - pa.transform.position.x < 15f)
        {
            ani.GetComponent<Animator>().SetTrigger(anim);

            StartCoroutine(ShowHit(0.1f, FindClosestEnemyr()));

            // Stops 2 units left of the target, mirroring the +2 in left().
            pa.transform.DOMove(new Vector3(FindClosestEnemyr().transform.position.x-2, pa.transform.position.y, pa.transform.position.z), 0.15f, false);
            // sk is the right-side slide kick and gets the weak push of 100.
            if (anim != "sk")
            { FindClosestEnemyr().GetComponent<Rigidbody2D>().AddForce(Vector2.right * 1300); }
            else { FindClosestEnemyr().GetComponent<Rigidbody2D>().AddForce(Vector2.right * 100); }

            count += 1;
            AnimateEnemy(FindClosestEnemyr());
            foreach (BoxCollider2D collider in FindClosestEnemyr().GetComponents<BoxCollider2D>())
            {
                collider.enabled = false;
            }
            FindClosestEnemyr().GetComponent<Enemy>().dead = true;
            SetCountText();
        }
        else
        {
            white.GetComponent<Animator>().SetTrigger("b");
            ani.GetComponent<Animator>().SetTrigger(anim);
            pa.transform.DOMove(new Vector3(pa.transform.position.x + 15, pa.transform.position.y, pa.transform.position.z), 0.15f, false);
        }
    }
    /// <summary>
    /// Spawns the shocks effect at pa after the delay and removes it 3 s later through after();
    /// nothing spawns if playern.dead is already true when the coroutine starts.
    /// </summary>
    IEnumerator ShowShock(float seconds)
    {
        if (!playern.dead)
        {
            yield return new WaitForSeconds(seconds);
            GameObject des = Instantiate(shocks, new Vector3(pa.transform.position.x, pa.transform.position.y, pa.transform.position.z), pa.transform.rotation);
            StartCoroutine(after(3f, des));
        }
    }
    /// <summary>
    /// Places the hit effect halfway between pa and g, with both read after the wait: pa at x 0 and
    /// g at x -8 give x -4. By then the 0.15 s tween started in left() or right() has moved pa
    /// partway.
    /// </summary>
    IEnumerator ShowHit(float seconds, GameObject g)
    {
        if (!playern.dead)
        {
            yield return new WaitForSeconds(seconds);
            GameObject des = Instantiate(shockss, new Vector3((pa.transform.position.x + g.transform.position.x) / 2, pa.transform.position.y, pa.transform.position.z), pa.transform.rotation);
            StartCoroutine(after(3f, des));
        }
    }
    IEnumerator after(float seconds, GameObject des)
    {
        yield return new WaitForSeconds(seconds);
        Destroy(des);
    }
    /// <summary>
    /// Maps pa's trigger to the enemy's reaction, so the caller must set anim first: "kr" and "kl"
    /// give "hk", "pr" gives "hj", "leddy" and "reddy" give "fl", "sk", "sk1", "jum" and "jum1"
    /// give "fr", "sh" gives "fh", and every other trigger, "pl" included, gives "h". The hit sound
    /// then plays at full volume.
    /// </summary>
    void AnimateEnemy(GameObject enemys)
    {
        switch (anim)
        {
            case "pr":
                enemys.GetComponentInChildren<Animator>().SetTrigger("hj");
                break;
            case "kr":
                enemys.GetComponentInChildren<Animator>().SetTrigger("hk");
                break;
            case "kl":
                enemys.GetComponentInChildren<Animator>().SetTrigger("hk");
                break;
            case "leddy":
                enemys.GetComponentInChildren<Animator>().SetTrigger("fl");
                break;
            case "reddy":
                enemys.GetComponentInChildren<Animator>().SetTrigger("fl");
                break;
            case "sk":
                enemys.GetComponentInChildren<Animator>().SetTrigger("fr");
                break;
            case "sk1":
                enemys.GetComponentInChildren<Animator>().SetTrigger("fr");
                break;
            case "sh":
                enemys.GetComponentInChildren<Animator>().SetTrigger("fh");
                break;
            case "jum":
                enemys.GetComponentInChildren<Animator>().SetTrigger("fr");
                break;
            case "jum1":
                enemys.GetComponentInChildren<Animator>().SetTrigger("fr");
                break;
            default:
                enemys.GetComponentInChildren<Animator>().SetTrigger("h");
                break;
        }
        audio.PlayOneShot(play, 1f);


    }

    void SetCountText()
    {
        ui.text = count.ToString();
        
    }
    /// <summary>
    /// Acts only while at most 0.3 s has passed since startTime. In that window t = 0.3 / elapsed
    /// is at least 1 (elapsed 0.15 gives 2), and Vector3.Lerp clamps t to 1, so pa is placed at ts
    /// at once instead of eased.
    /// </summary>
    void lerp(float startTime, Vector3 ts)
    {
        if (Time.time - startTime <= 0.3f)
        {
            t = 0.3f / (Time.time - startTime);
            pa.transform.position = Vector3.Lerp(pa.transform.position, ts, t);
        }

    }
    /// <summary>
    /// Logs the world point of each left click.
    /// </summary>
    void test()
    {
        if (Input.GetMouseButtonDown(0))
        {
            print(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        }
    }
    /// <summary>
    /// One attack per click: the click is projected at depth 1 and compared with this object's x; a
    /// click exactly at that x triggers neither side.
    /// </summary>
    public void mousepos()
    {
        if (Input.GetMouseButtonDown(0) && !playern.dead)
        {
            Vector3 s = Input.mousePosition;
            s.z = 1;
            Vector3 worldPos = Camera.main.ScreenToWorldPoint(s);
            if (worldPos.x < transform.position.x)
            {
                print("l");
                left();
            }
            if (worldPos.x > transform.position.x)
            {
                print("r");
                right();
            }
        }
    }
    int backPresses = 0;
    /// <summary>
    /// Called from Update. Any touch, even one not in its Began phase, resets backPresses, so the
    /// Escape double press only quits with no touch in between. Each beginning touch attacks the
    /// side it lands on, so two fingers down in one frame give two attacks.
    /// </summary>
    void tap()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            backPresses = 0;
            Touch touch = Input.GetTouch(i);
            if (touch.phase == TouchPhase.Began && !playern.dead)
            {
                Vector3 s = touch.position;
                s.z = 10;
                Vector3 worldPos = Camera.main.ScreenToWorldPoint(s);
                if (worldPos.x < transform.position.x)
                {
                    left();
                }
                if (worldPos.x > transform.position.x)
                {
                    right();
                }
            }



        }
    }
    /// <summary>
    /// While true, Update stops forcing Time.timeScale to 1.2, so code that pauses by changing
    /// timeScale must set it.
    /// </summary>
    public static bool pausecheck;

    /// <summary>
    /// Eases this object toward pa plus (offsetx, offsety) with a 0.75 s smooth time, keeping its
    /// own z.
    /// </summary>
    public void offset()
    {
        Vector3 posnow = Vector3.SmoothDamp(transform.position, new Vector3(pa.transform.position.x + offsetx, pa.transform.position.y + offsety, transform.position.z), ref followerVelocity, 0.75f);
        transform.position = posnow;
    }
    /// <summary>
    /// Time.timeScale is global and survives a level load, so it is set back to 1 before reloading;
    /// otherwise the 1.2 from Update, or a pause value, would carry over.
    /// </summary>
    public void Reload()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// Set once a death has scheduled WaitInterstitial and reset only in Start, giving at most one
    /// request per round.
    /// </summary>
    bool interstitialRequested;
    GoogleMobileAdsDemoScript ads;
    /// <summary>
    /// Runs the death sequence once: deathUnhandled guards the menu coroutine and
    /// interstitialRequested guards the ad request.
    /// </summary>
    void LateUpdate()
    {
        if (playern.dead && deathUnhandled)
        {
            StartCoroutine(ShowMenu(2f));
            if (!interstitialRequested)
            {
                StartCoroutine(WaitInterstitial(1f));
                interstitialRequested = true;
            }
            // Clearing the flag sends later frames to the else branch, so the camera keeps
            // following pa after death for as long as pa exists.
            deathUnhandled = false;
        }
        else if (pa != null) { offset(); }
        
    }
    /// <summary>
    /// Shows the menu 2 s after death and reuses ut and ui for the out message and the final score,
    /// e.g. "Score : 12".
    /// </summary>
    IEnumerator ShowMenu(float seconds)
    {

        yield return new WaitForSeconds(seconds);
        menuu.SetActive(true);
        menuu.GetComponent<Animator>().SetTrigger("flow");
        ut.text = "Out";
        ui.text = "Score : " + count;
    }
    /// <summary>
    /// Only every fourth round shows the ad: internTurn 4, 8 and 12 pass the test; 1-3 and 5-7 do
    /// not.
    /// </summary>
    IEnumerator WaitInterstitial(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        if (internTurn % 4 == 0) ads.InterStitial();
    }
    /// <summary>
    /// Removes the banner before leaving and resets timeScale for the menu scene.
    /// </summary>
    public void menu()
    {
        ads.BannerDestroy();
        Time.timeScale = 1;
        Application.LoadLevel("menu");
    }
    public void rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.zentarel.StickmanArena");
    }
    /// <summary>
    /// The order is back-button handling, audio state, speed-up, wave redraws, spawn scheduling,
    /// then touch input.
    /// </summary>
    void Update()
    {
        // Escape, which is also the Android back button, quits on the second press; backPresses is
        // reset by any touch and in Start.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            backPresses++;
            if (backPresses > 1)
            {
                Application.Quit();
            }
        }
        if (playern.dead)
        {
            // Fades by 0.5 per second after death: from 1.0 the source is silent after two
            // seconds.
            audio.volume -= 0.5f * Time.deltaTime;
        }
        if (PlayerPrefs.GetInt("ch", 1) == 0)
            audio.enabled = false;
        else
            audio.enabled = true;
        FindClosestEnemyr();
        FindClosestEnemyl();


        // Game speed rises to 1.2x once more than 10 spawns have been scheduled, except while the
        // pause holds (stick.pausecheck).
        if (enem > 10 && !pausecheck)
        {
            Time.timeScale = 1.2f;
        }
        // Runs on every frame in which enem equals stage, and several frames can pass before the
        // next spawn moves enem on, so these draws may be replaced before later code reads them.
        if (enem == stage)
        {
            cloudTrigger = color();
            col = new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value, 1);
            Enemy.stagenum2 = UnityEngine.Random.Range(0, 2) == 1 ? 2 : 3;
            // Enemy.stagenum stays 5 for boundaries below 100 spawns (stages 20 to 80), then each
            // wave draws 1, 4 or 5 with equal chance.
            if (enem < 100)
            {
                Enemy.stagenum = 5;
            }
            else
            {
                int a = UnityEngine.Random.Range(0, 3);
                switch (a)
                {
                    case 0:
                        Enemy.stagenum = 1;
                        break;
                    case 1:
                        Enemy.stagenum = 4;
                        break;
                    case 2:
                        Enemy.stagenum = 5;
                        break;
                }

            }
            // Draw 3 has no case, so about a quarter of waves keep the 2-or-3 value drawn above.
            int chance = UnityEngine.Random.Range(0, 4);
            switch (chance)
            {
                case 0:

                    Enemy.stagenum2 = 2;
                    break;
                case 1:
                    Enemy.stagenum2 = 3;
                    break;
                case 2:
                    Enemy.stagenum2 = 1;
                    break;

            }

            // 0-7 covers all eight cases; "fly" switches pa's attacks to "sh".
            int chances = UnityEngine.Random.Range(0, 8);
            switch (chances)
            {

                case 0:
                    enemyTrigger = "pr";
                    break;
                case 1:
                    enemyTrigger = "r";
                    break;
                case 2:
                    enemyTrigger = "t";
                    break;
                case 3:
                    enemyTrigger = "b";
                    break;
                case 4:
                    enemyTrigger = "ro";
                    break;
                case 5:
                    enemyTrigger = "fly";
                    break;
                case 6:
                    enemyTrigger = "nin";
                    break;
                case 7:
                    enemyTrigger = "up";
                    break;



            }
        }
        // Spawning stops once playern.dead is true, but coroutines already waiting still spawn
        // their enemy.
        if (!playern.dead)
        {
            enemyright();
            enemyleft();
        }
        // Touch input runs unless a 3D raycast from this object's camera through the mouse
        // position, up to 100 units, hits an object named "path"; with no hit, hit.collider is
        // null and the name is never read.
        RaycastHit hit;

        Ray ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
        Physics.Raycast(ray, out hit, 100f);
        if (pa != null && (hit.collider == null || hit.transform.name != "path"))
        {
            if (hit.transform != null)
            {
               
                print(hit.transform.name);
            }

            tap();
        }


    }

}
