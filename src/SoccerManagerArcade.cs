/*
 * Spawns one round of balls and players at spawnPoint whenever the game is in the eTurtoring state
 * and no spawned ball is still tracked. Update calls ProcessSpawn, which picks a round type from
 * playing time and level. It stores the kick force, direction, banana force and style in instance
 * fields, then either spawns at once or schedules delayed spawns with Invoke.
 * SpawnSoccerWithEffect copies those fields into each ball's Soccer component. The static
 * liveSoccers list and canSpawn flag are shared by every instance: ProcessSpawn clears canSpawn,
 * ReduceLiveSoccer sets it again once the list empties, and Reset clears both between games.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Manages the spawning of the soccer
/// </summary>
public class SoccerManagerArcade : MonoBehaviour
{
    /// <summary>
    /// Balls and players are created at this position, and every kick direction is measured from
    /// it.
    /// </summary>
    public Transform spawnPoint;
    /// <summary>
    /// Ball prefabs indexed by DataManager.model; effects below are indexed by DataManager.effect,
    /// and a null effect entry spawns no effect.
    /// </summary>
    public GameObject[] soccers;
    public GameObject[] effects;
    /// <summary>
    /// Ball prefab that may replace the chosen model while DataManager.lives is below
    /// DataManager.maxLives.
    /// </summary>
    public GameObject soccerLife;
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
    /// These three fields and style are written by ProcessSpawn and read when a ball is created, so
    /// a spawn uses whatever they hold at that moment.
    /// </summary>
    private float bananaForce;
    private float kickForce;
    private Vector3 kickDirection;
    /// <summary>
    /// Every ball root spawned by any instance is added here; ReduceLiveSoccer removes entries and
    /// Reset clears the list.
    /// </summary>
    private static List<GameObject> liveSoccers = new List<GameObject>();
    private BallStyle style;
    /// <summary>
    /// True lets Update start a new round; ProcessSpawn sets it false, and it returns to true only
    /// when liveSoccers empties or Reset runs.
    /// </summary>
    private static bool canSpawn = true;

    /// <summary>
    /// Property to get the number of live soccer on the game
    /// </summary>
    public static int LiveCount
    {
        get
        {
            // Counts tracked balls across all instances, since the list is static.
            return liveSoccers.Count;
        }
    }

    private void Update()
    {
        // Runs every frame, but one call to ProcessSpawn clears canSpawn, so only one round starts
        // per cycle.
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
        // Mathf.Lerp clamps its factor to 0..1, so this is 70 up to 120 s of playing time, 80 at
        // 180 s and 90 from 240 s on.
        float maxTotalProbablity = Mathf.Lerp(70f, 90f, (GameManager.playingTime - 120f) / 120f);
        // Normal kick values and a zero banana force are set first; each special round below
        // overwrites only what it changes.
        kickForce = GetKickForce();
        kickDirection = GetKickDirection();
        bananaForce = 0;

        // A roll above 60 picks a special round, about 10 of the 70 possible values early on and
        // 30 of 90 later, and only after 10 s and above level 0.
        float totalProbablity = UnityEngine.Random.Range(0f, maxTotalProbablity);
        if (totalProbablity > 60 && GameManager.playingTime > 10 && LevelManager.CurrentLevel > 0)
        {
            // Integer division and the exclusive upper bound decide which rounds can occur: level
            // 1 or 2 gives only 0 (Banana), level 3 gives 0 or 1, level 11 gives 0 to 5, and from
            // level 13 the value 6 also appears and falls to the Normal default.
            int rand = UnityEngine.Random.Range(0, (LevelManager.CurrentLevel + 1) / 2);
            switch (rand)
            {
                //Banana
                case 0:
                    {
                        bananaForce = CaculateBananaForce();
                        Display.ShowBanana(-320f);
                        style = BallStyle.Banana;
                        // CancelInvoke drops any spawn still pending on this component; the ball
                        // and player then appear together 1.5 s after the banner above.
                        CancelInvoke();
                        Invoke("ProcessSpawnSoccer", 1.5f);
                        Invoke("ProcessSpawnPlayer", 1.5f);
                        break;
                    }
                //Thunder
                case 1:
                    {
                        // Thunder replaces both the force and the direction computed at the top of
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
                        // Spawns at once rather than through Invoke: one player plus two balls, so
                        // two entries join liveSoccers.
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
                        // whistle plays once here because SpawnSoccerWithEffect stays silent for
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
                        // The fake and the real ball spawn at the same moment and both join
                        // liveSoccers, so the next round waits until both are removed.
                        Invoke("ProcessSpawnFakeSoccer", 1.5f);
                        Invoke("ProcessSpawnSoccer", 1.5f);
                        Invoke("ProcessSpawnPlayer", 1.5f);
                        break;
                    }
                //Normal
                default:
                    {
                        style = BallStyle.Normal;
                        // Reached only for a roll of 6 or more; spawns immediately with the normal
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
        // Cleared even for delayed rounds while liveSoccers is still empty, so Update cannot start
        // a second round before the pending spawns run.
        canSpawn = false;
    }

    /// <summary>
    /// Spawn the selected soccer and its effects
    /// </summary>
    private void ProcessSpawnSoccer()
    {
        GameObject soccerModel = soccers[(int)DataManager.model];
        GameObject effect = effects[(int)DataManager.effect];
        if (DataManager.lives < DataManager.maxLives)
        {
            // Range(1, 100) yields 1 to 99, so the life ball replaces the model for 39 of the 99
            // values.
            if (UnityEngine.Random.Range(1, 100) > 60)
                SpawnSoccerWithEffect(soccerLife, effect);
            else
                SpawnSoccerWithEffect(soccerModel, effect);
        }
        else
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
    /// Called once per wave; recomputing force and direction here gives each wave's ball its own
    /// flight.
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
        // The Soccer component may sit on a child, so it is found with GetComponentInChildren; the
        // root is what liveSoccers tracks, so ReduceLiveSoccer must receive that root for Remove
        // to match.
        GameObject gObj = Instantiate(soccerModel, spawnPoint.position, Quaternion.identity) as GameObject;
        Soccer sc = gObj.GetComponentInChildren<Soccer>();
        liveSoccers.Add(gObj);

        // Copies the shared fields now, so a delayed spawn uses whatever the latest ProcessSpawn
        // or ProcessSpawn3Soccers left in them.
        sc.BananaForce = bananaForce;
        sc.KickForce = kickForce;
        sc.KickDirection = kickDirection;
        sc.Style = style;

        // spawn effect
        if (soccerEffect != null)
        {
            GameObject gObjFX = Instantiate(soccerEffect, sc.transform.position, Quaternion.identity) as GameObject;
            // The effect is created unparented and follows the ball through its ConstrainSimple
            // target.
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
        // The fake ball's collider object moves to layer 12 and its material is tinted grey with
        // 0.6 alpha, setting it apart from the real ball.
        gObj.GetComponentInChildren<Collider>().gameObject.layer = 12;
        gObj.GetComponentInChildren<Collider>().GetComponentInChildren<Renderer>().material.SetColor("_Color", new Vector4(0.79f, 0.79f, 0.79f, 0.6f));
        Soccer sc = gObj.GetComponentInChildren<Soccer>();
        liveSoccers.Add(gObj);

        sc.BananaForce = bananaForce;
        // Unlike the real ball, the fake one rolls its own normal force and direction instead of
        // reading the shared fields.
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
        // Each call overwrites livePlayer, so in a three-ball round only the last player is still
        // referenced.
        livePlayer = Instantiate(players[(int)DataManager.player], spawnPoint.position, Quaternion.identity) as GameObject;
    }

    /// <summary>
    /// The process to spawn the GRP ball
    /// </summary>
    private void ProcessSpawnShoeGRP()
    {
        GameObject effect = effects[(int)DataManager.effect];

        // Both balls use the Normal style set by the caller and the force and direction from the
        // top of ProcessSpawn.
        ProcessSpawnPlayer();
        SpawnSoccerWithEffect(soccerStatic, effect);
        SpawnSoccerWithEffect(soccerShoe, effect);
    }

    /// <summary>
    /// Remove the ball when it disable on the game.
    /// </summary>
    public static void ReduceLiveSoccer(GameObject s)
    {
        // Remove does nothing for an object not in the list; only reaching an empty list
        // re-enables spawning.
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
        foreach (SoccerManagerArcade manager in FindObjectsOfType(typeof(SoccerManagerArcade)))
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
        // FindGameObjectsWithTag returns only active tagged objects, and Destroy takes effect at
        // the end of the frame.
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
        // Clamped Lerp: 2 until 120 s, 3 at 420 s, 4 from 720 s; at 2 the range below collapses to
        // exactly 2.
        float maxBForce = Mathf.Lerp(2f, 4f, (GameManager.playingTime - 120f) / 600f);

        float bforce = UnityEngine.Random.Range(2f, maxBForce);
        // Values 51 to 99, 49 of the 99 possible, make the returned force positive.
        int sign = UnityEngine.Random.Range(1, 100) > 50 ? 1 : -1;
        print("Banana Force = " + bforce * sign);

        return bforce * sign;
    }

    /// <summary>
    /// Calculation of the force of normal ball
    /// </summary>
    private float GetKickForce()
    {
        // 700 at the start and 1000 from 720 s; at 360 s the maximum is 850, so the result lies
        // between 800 and 850.
        float maxLevelForce = Mathf.Lerp(700f, 1000f, GameManager.playingTime / 720f);
        float result = UnityEngine.Random.Range(maxLevelForce - 50, maxLevelForce);
        print(result);
        return result;
    }

    /// <summary>
    /// The calculation for the thunder ball force
    /// </summary>
    private float GetThunderKickForce()
    {
        // 1000 until 300 s and 1200 from 720 s; at 510 s the maximum is 1100, so the result lies
        // between 1080 and 1100.
        float maxLevelForce = Mathf.Lerp(1000f, 1200f, (GameManager.playingTime - 300f) / 420f);
        float result = UnityEngine.Random.Range(maxLevelForce - 20, maxLevelForce);
        print("Thunder Force = " + result);
        return result;
    }

    /// <summary>
    /// The calculation for the direction of the normal ball
    /// </summary>
    private Vector3 GetKickDirection()
    {
        // Both ends of the Lerp are Xmax, so the width limit is always AutoAdjust.Xmax; the height
        // limit shrinks from 5 to 2.6 over 900 s, 3.8 at 450 s.
        float goalMaxX = Mathf.Lerp(AutoAdjust.Xmax, AutoAdjust.Xmax, GameManager.playingTime / 60);
        float goalMaxY = Mathf.Lerp(5f, 2.6f, GameManager.playingTime / 900f);

        // A random point on the z = 0 plane; subtracting the spawn position and normalizing gives
        // a unit direction from the spawn point toward it.
        Vector3 dir = new Vector3(UnityEngine.Random.Range(-goalMaxX, goalMaxX), UnityEngine.Random.Range(0, goalMaxY), 0);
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
        // Width stays Xmax and height a constant 2.6, whatever the playing time.
        float goalMaxX = Mathf.Lerp(AutoAdjust.Xmax, AutoAdjust.Xmax, GameManager.playingTime / 60);
        float goalMaxY = Mathf.Lerp(2.6f, 2.6f, GameManager.playingTime / 900f);

        Vector3 result = new Vector3(UnityEngine.Random.Range(-goalMaxX, goalMaxX), UnityEngine.Random.Range(0, goalMaxY), 0);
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
