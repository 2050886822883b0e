/*
 * Spawns one round of balls and players at spawnPoint whenever the game is in the eTurtoring state
 * and no spawned ball is tracked. Difficulty comes mostly from LevelManager's current and total
 * level rather than from playing time. Update calls ProcessSpawn, which picks a round type and
 * stores kick force, direction, banana force and style in instance fields. It then either spawns
 * at once or schedules spawns with Invoke, and SpawnSoccerWithEffect copies those fields into each
 * ball's Soccer component. The static liveSoccers list and canSpawn flag are shared by all
 * instances: ProcessSpawn clears the flag, and ReduceLiveSoccer or Reset restores it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Manages the spawning of the soccer
/// </summary>
public class SoccerManagerEndless : MonoBehaviour
{
    /// <summary>
    /// Balls and players are created here, and every kick direction is measured from this position.
    /// </summary>
    public Transform spawnPoint;
    /// <summary>
    /// Ball prefabs indexed by DataManager.model; effects below are indexed by DataManager.effect,
    /// and a null effect entry spawns no effect.
    /// </summary>
    public GameObject[] soccers;
    public GameObject[] effects;
    public GameObject soccerShoe;
    public GameObject soccerStatic;
    /// <summary>
    /// Player prefabs indexed by DataManager.player.
    /// </summary>
    public GameObject[] players;
    public GameObject target;
    /// <summary>
    /// Static so the static Reset can destroy it; it holds only the player spawned most recently.
    /// </summary>
    private static GameObject livePlayer;
    /// <summary>
    /// These three fields and style are set by ProcessSpawn and copied into each ball at the moment
    /// it is created.
    /// </summary>
    private float bananaForce;
    private float kickForce;
    private Vector3 kickDirection;
    /// <summary>
    /// Every ball root spawned by any instance is tracked here until ReduceLiveSoccer or Reset
    /// removes it.
    /// </summary>
    private static List<GameObject> liveSoccers = new List<GameObject>();
    private BallStyle style;
    /// <summary>
    /// Gates Update: cleared when a round starts, set again when liveSoccers empties or Reset runs.
    /// </summary>
    private static bool canSpawn = true;

    /// <summary>
    /// Property to get the number of live soccer on the game
    /// </summary>
    public static int LiveCount
    {
        get
        {
            return liveSoccers.Count;
        }
    }

    private void Update()
    {
        // One call to ProcessSpawn clears canSpawn, so only one round starts per cycle.
        if (canSpawn && GameManager.currentState == GameState.eTurtoring)
        {
            ProcessSpawn();
        }
    }

    /// <summary>
    /// Process to spawn the players and the soccer on the right conditions
    /// </summary>
    private void ProcessSpawn()
    {
        // Normal values and a zero banana force are set first; each special round overwrites only
        // what it changes.
        kickForce = GetKickForce();
        kickDirection = GetKickDirection();
        bananaForce = 0;

        // Range with int bounds excludes the maximum: level 0 gives 0 to 59 and never passes,
        // level 1 gives 0 to 69 with 9 of 70 values passing, and level 5 gives 0 to 109 with 49 of
        // 110 passing.
        int totalProbablity = UnityEngine.Random.Range(0, (LevelManager.CurrentLevel * 10) + 60);
        if (totalProbablity > 60 && LevelManager.CurrentLevel > 0)
        {
            // Integer division and the exclusive bound: level 1 or 2 allows only Banana, level 3
            // adds Thunder, level 11 reaches 0 to 5, and from level 13 the value 6 falls to the
            // Normal default.
            int rand = UnityEngine.Random.Range(0, (LevelManager.CurrentLevel + 1) / 2);
            switch (rand)
            {
                //Banana
                case 0:
                    {
                        bananaForce = CaculateBananaForce();
                        Display.ShowBanana(-320f);
                        style = BallStyle.Banana;
                        // Drops any spawn still pending on this component; the ball and player
                        // then appear together 1.5 s after the banner.
                        CancelInvoke();
                        Invoke("ProcessSpawnSoccer", 1.5f);
                        Invoke("ProcessSpawnPlayer", 1.5f);
                        break;
                    }
                //Thunder
                case 1:
                    {
                        // Thunder replaces both the force and the direction set at the top of
                        // ProcessSpawn.
                        kickForce = GetThunderKickForce();
                        kickDirection = GetThunderKickDirection();
                        Display.ShowThunder(-320f);
                        style = BallStyle.Thunder;
                        CancelInvoke();
                        Invoke("ProcessSpawnSoccer", 1.5f);
                        Invoke("ProcessSpawnPlayer", 1.5f);
                        break;
                    }
                //GRP
                case 2:
                    {
                        // The shoe round has no style of its own; its balls play as Normal.
                        style = BallStyle.Normal;
                        // Spawns at once: one player and two balls, so two entries join
                        // liveSoccers.
                        ProcessSpawnShoeGRP();
                        break;
                    }
                //Cornerball
                case 3:
                    {
                        // A fixed force aimed at one of four goal corners.
                        kickForce = 1100;
                        kickDirection = GetCornerBallDirection();
                        Display.ShowCornerball(-320f);
                        style = BallStyle.CornerBall;
                        CancelInvoke();
                        Invoke("ProcessSpawnSoccer", 1.5f);
                        Invoke("ProcessSpawnPlayer", 1.5f);
                        break;
                    }
                //3 balls
                case 4:
                    {
                        style = BallStyle.ThreeBall;
                        //Text message
                        Display.Show3Ball(-320f);
                        //Sound whitle
                        SoundManager.PlayWhitsleSound();
                        // Three waves one second apart, each with one ball and one player; the
                        // whistle plays once above because SpawnSoccerWithEffect stays silent for
                        // ThreeBall.
                        CancelInvoke();
                        Invoke("ProcessSpawn3Soccers", 1.5f);
                        Invoke("ProcessSpawnPlayer", 1.5f);
                        Invoke("ProcessSpawn3Soccers", 2.5f);
                        Invoke("ProcessSpawnPlayer", 2.5f);
                        Invoke("ProcessSpawn3Soccers", 3.5f);
                        Invoke("ProcessSpawnPlayer", 3.5f);
                        break;
                    }
                //FakeAndReal
                case 5:
                    {
                        style = BallStyle.RealFake;
                        Display.ShowRealFake(-320f);
                        CancelInvoke();
                        // Fake and real balls spawn together and both join liveSoccers, so the
                        // next round waits until both are removed.
                        Invoke("ProcessSpawnFakeSoccer", 1.5f);
                        Invoke("ProcessSpawnSoccer", 1.5f);
                        Invoke("ProcessSpawnPlayer", 1.5f);
                        break;
                    }
                //Normal
                default:
                    {
                        style = BallStyle.Normal;
                        // Reached only for a roll of 6 or more; spawns immediately with normal
                        // values.
                        ProcessSpawnSoccer();
                        ProcessSpawnPlayer();
                        break;
                    }
            }
        }
        else
        {
            style = BallStyle.Normal;
            ProcessSpawnSoccer();
            ProcessSpawnPlayer();
        }
        // Cleared even when the spawns are still pending, so Update cannot start another round in
        // the meantime.
        canSpawn = false;
    }

    /// <summary>
    /// Spawn the selected soccer and its effects
    /// </summary>
    private void ProcessSpawnSoccer()
    {
        // The chosen model is always spawned here; this mode has no life ball.
        GameObject soccerModel = soccers[(int)DataManager.model];
        GameObject effect = effects[(int)DataManager.effect];
        SpawnSoccerWithEffect(soccerModel, effect);
    }

    /// <summary>
    /// Spawn the selected soccer and its effects
    /// </summary>
    private void ProcessSpawnFakeSoccer()
    {
        GameObject soccerModel = soccers[(int)DataManager.model];
        GameObject effect = effects[(int)DataManager.effect];

        SpawnFakeSoccerWithEffect(soccerModel, effect);
    }

    /// <summary>
    /// Called once per wave; fresh force and direction give each wave's ball its own flight.
    /// </summary>
    private void ProcessSpawn3Soccers()
    {
        kickForce = GetKickForce();
        kickDirection = GetKickDirection();
        GameObject soccerModel = soccers[(int)DataManager.model];
        GameObject effect = effects[(int)DataManager.effect];
        SpawnSoccerWithEffect(soccerModel, effect);
    }

    /// <summary>
    /// Reusable private method for spawning a soccer and effects
    /// </summary>
    private void SpawnSoccerWithEffect(GameObject soccerModel, GameObject soccerEffect)
    {
        // The Soccer component may sit on a child; the root is what liveSoccers tracks, so
        // ReduceLiveSoccer must receive that root for Remove to match.
        GameObject gObj = Instantiate(soccerModel, spawnPoint.position, Quaternion.identity) as GameObject;
        Soccer sc = gObj.GetComponentInChildren<Soccer>();
        liveSoccers.Add(gObj);

        // Reads the shared fields now, so a delayed spawn uses the latest values left by
        // ProcessSpawn or ProcessSpawn3Soccers.
        sc.BananaForce = bananaForce;
        sc.KickForce = kickForce;
        sc.KickDirection = kickDirection;
        sc.Style = style;

        // spawn effect
        if (soccerEffect != null)
        {
            GameObject gObjFX = Instantiate(soccerEffect, sc.transform.position, Quaternion.identity) as GameObject;
            // The unparented effect follows the ball through its ConstrainSimple target.
            gObjFX.GetComponent<ConstrainSimple>().target = sc.transform;
        }

        // Sound
        if (style != BallStyle.ThreeBall)
            SoundManager.PlayWhitsleSound();
    }

    /// <summary>
    /// Reusable private method for spawning a soccer and effects
    /// </summary>
    private void SpawnFakeSoccerWithEffect(GameObject soccerModel, GameObject soccerEffect)
    {
        GameObject gObj = Instantiate(soccerModel, spawnPoint.position, Quaternion.identity) as GameObject;
        // Layer 12 and a grey tint with 0.6 alpha set the fake ball apart from the real one.
        gObj.GetComponentInChildren<Collider>().gameObject.layer = 12;
        gObj.GetComponentInChildren<Collider>().GetComponentInChildren<Renderer>().material.SetColor("_Color", new Vector4(0.79f, 0.79f, 0.79f, 0.6f));
        Soccer sc = gObj.GetComponentInChildren<Soccer>();
        liveSoccers.Add(gObj);

        sc.BananaForce = bananaForce;
        // The fake ball rolls its own force and direction instead of reading the shared fields.
        sc.KickForce = GetKickForce();
        sc.KickDirection = GetKickDirection();
        sc.Style = style;

        // spawn effect
        if (soccerEffect != null)
        {
            GameObject gObjFX = Instantiate(soccerEffect, sc.transform.position, Quaternion.identity) as GameObject;
            gObjFX.GetComponent<ConstrainSimple>().target = sc.transform;
        }

        // Sound
        if (style != BallStyle.ThreeBall)
            SoundManager.PlayWhitsleSound();
    }

    /// <summary>
    /// Process to spawn a player
    /// </summary>
    private void ProcessSpawnPlayer()
    {
        // Overwritten on each call, so after a three-ball round only the last player is
        // referenced.
        livePlayer = Instantiate(players[(int)DataManager.player], spawnPoint.position, Quaternion.identity) as GameObject;
    }

    /// <summary>
    /// The process to spawn the GRP ball
    /// </summary>
    private void ProcessSpawnShoeGRP()
    {
        GameObject effect = effects[(int)DataManager.effect];

        // Both balls play as Normal with the force and direction from the top of ProcessSpawn.
        ProcessSpawnPlayer();
        SpawnSoccerWithEffect(soccerStatic, effect);
        SpawnSoccerWithEffect(soccerShoe, effect);
    }

    /// <summary>
    /// Remove the ball when it disable on the game.
    /// </summary>
    public static void ReduceLiveSoccer(GameObject s)
    {
        // Removing an untracked object does nothing; only reaching an empty list re-enables
        // spawning.
        liveSoccers.Remove(s);
        if (liveSoccers.Count == 0)
        {
            canSpawn = true;
        }
    }

    /// <summary>
    /// Call when the game is restart
    /// </summary>
    public static void Reset()
    {
        liveSoccers.Clear();
        canSpawn = true;
        // Spawns still queued by a special round are dropped, so none reach the new game.
        foreach (SoccerManagerEndless manager in FindObjectsOfType(typeof(SoccerManagerEndless)))
        {
            manager.CancelInvoke();
        }
        Destroy(livePlayer);
        DestroyAllSoccerAndEffects();
    }

    /// <summary>
    /// Destroy all the Ball before reset the game
    /// </summary>
    private static void DestroyAllSoccerAndEffects()
    {
        // Only active objects with the tag are found, and Destroy completes at the end of the
        // frame.
        GameObject[] balls = GameObject.FindGameObjectsWithTag("Soccer");
        foreach (GameObject ball in balls)
        {
            Destroy(ball);
        }

        GameObject[] effects = GameObject.FindGameObjectsWithTag("Effect");
        foreach (GameObject eff in effects)
        {
            Destroy(eff);
        }
    }

    /// <summary>
    /// The calculation the banana ball force
    /// </summary>
    private float CaculateBananaForce()
    {
        // Grows with level; the float cast keeps the division from truncating. With TotalLevel 10,
        // level 4 gives 2 + 5/10 × 7 = 5.5.
        float maxBForce = 2 + (float)(LevelManager.CurrentLevel + 1) / LevelManager.TotalLevel * 7f;

        float bforce = UnityEngine.Random.Range(2f, maxBForce);
        // Values 51 to 99, 49 of the 99 possible, make the force positive.
        int sign = UnityEngine.Random.Range(1, 100) > 50 ? 1 : -1;
        print("Banana Force = " + bforce * sign);

        return bforce * sign;
    }

    /// <summary>
    /// Calculation of the force of normal ball
    /// </summary>
    private float GetKickForce()
    {
        // Level-based ceiling: with TotalLevel 10, level 4 gives 600 + 0.5 × 400 = 800, so the
        // result lies between 750 and 800.
        float maxLevelForce = 600 + (float)(LevelManager.CurrentLevel + 1) / LevelManager.TotalLevel * 400f; 
        // Reseeds Unity's global generator from the milliseconds since startup, so later Random
        // calls in any script continue from this seed.
        UnityEngine.Random.seed = (int)(Time.realtimeSinceStartup * 1000f);
        float result = UnityEngine.Random.Range(maxLevelForce - 50, maxLevelForce);
        print(result);
        return result;       
    }

    /// <summary>
    /// The calculation for the thunder ball force
    /// </summary>
    private float GetThunderKickForce()
    {
        // Time-based, unlike the normal force: 1000 until 240 s, 1100 at 315 s, 1200 from 390 s;
        // the result lies within 20 below that.
        float maxLevelForce = Mathf.Lerp(1000f, 1200f, (GameManager.playingTime - 240f) / 150f);
        float result = UnityEngine.Random.Range(maxLevelForce - 20, maxLevelForce);
        print("Thunder Force = " + result);
        return result;
    }

    /// <summary>
    /// The calculation for the direction of the normal ball
    /// </summary>
    private Vector3 GetKickDirection()
    {
        // Both Lerp ends are Xmax, so the width is always AutoAdjust.Xmax; the height limit drops
        // with level, 7 − 0.5 × 3.2 = 5.4 for level 4 of 10.
        float goalMaxX = Mathf.Lerp(AutoAdjust.Xmax, AutoAdjust.Xmax, GameManager.playingTime / 120f);
        float goalMaxY = 7f - (float)(LevelManager.CurrentLevel + 1) / LevelManager.TotalLevel * 3.2f;
        // If this runs in the same millisecond as the reseed in GetKickForce, both draws start
        // from the same seed.
        UnityEngine.Random.seed = (int)(Time.realtimeSinceStartup * 1000f);
        Vector3 dir = new Vector3(UnityEngine.Random.Range(-goalMaxX, goalMaxX), UnityEngine.Random.Range(0, goalMaxY), 0);

        // Normalizing the offset from the spawn point gives a unit direction toward the random
        // point.
        return Vector3.Normalize(dir - spawnPoint.position);
    }

    /// <summary>
    /// Calculation of the cornerball direction, corner of the goal
    /// </summary>
    private Vector3 GetCornerBallDirection()
    {
        Vector3 goalLoc;
        // Range(0, 4) yields 0 to 3, one value per corner: 0.3 inside either Xmax limit, at height
        // 0 or 3.1.
        int randPos = UnityEngine.Random.Range(0, 4);
        switch (randPos)
        {
            case 0:
                {
                    goalLoc = new Vector3(-AutoAdjust.Xmax + 0.3f, 0f, 0f);
                    break;
                }
            case 1:
                {
                    goalLoc = new Vector3(-AutoAdjust.Xmax + 0.3f, 3.1f, 0f);
                    break;
                }
            case 2:
                {
                    goalLoc = new Vector3(AutoAdjust.Xmax - 0.3f, 0f, 0f);
                    break;
                }
            case 3:
                {
                    goalLoc = new Vector3(AutoAdjust.Xmax - 0.3f, 3.1f, 0f);
                    break;
                }
            default:
                {
                    goalLoc = new Vector3(-AutoAdjust.Xmax + 0.3f, 0f, 0f);
                    break;
                }
        }

        return Vector3.Normalize(goalLoc - spawnPoint.position);
    }

    /// <summary>
    /// The calculation of the thunder ball direction
    /// </summary>
    private Vector3 GetThunderKickDirection()
    {
        float goalMaxX = Mathf.Lerp(AutoAdjust.Xmax, AutoAdjust.Xmax, GameManager.playingTime / 60);
        // Width stays Xmax and height a constant 4, whatever the playing time.
        float goalMaxY = Mathf.Lerp(4f, 4f, GameManager.playingTime / 900f);

        Vector3 result = new Vector3(UnityEngine.Random.Range(-goalMaxX, goalMaxX), UnityEngine.Random.Range(0, goalMaxY), 0);
        print(result);
        return Vector3.Normalize(result - spawnPoint.position);
    }

    /// <summary>
    /// Show the marking target on droping position
    /// </summary>
    private void ShowTarget(Vector3 position)
    {
        // Creates an unparented copy of the target prefab at the given position.
        Instantiate(target, position, Quaternion.identity);
    }
}
