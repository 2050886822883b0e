using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Manages the spawning of the soccer
/// </summary>
public class SoccerManagerArcade_Old : MonoBehaviour
{
    public Transform spawnPoint;
    public GameObject[] soccers;
    public GameObject[] effects;
    public GameObject soccerLife;
    public GameObject soccerShoe;
    public GameObject soccerStatic;
    public GameObject player;
    public GameObject target;
    private static GameObject livePlayer;
    private float bananaForce;
    private float kickForce;
    private Vector3 kickDirection;
    private static List<GameObject> liveSoccers = new List<GameObject>();
    private BallStyle style;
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
        // Lerp clamps here too: the ceiling is 50 until 120 s and 60 from 240 s. With the > 40
        // test below, that gives 10/50 = 20% special rounds early and 20/60 ≈ 33% later.
        float maxTotalProbablity = Mathf.Lerp(50f, 60f, (GameManager.playingTime - 120f) / 120f);
        kickForce = GetKickForce();
        kickDirection = GetKickDirection();
        bananaForce = 0;

        // Checked first. After 20 s, values 91..99 of 1..99 give a GRP round, about 9%, before any
        // banana or thunder roll.
        if (UnityEngine.Random.Range(1, 100) > 90 && GameManager.playingTime > 20)
        {
            // The shoe round has no style of its own; its balls play as Normal.
            style = BallStyle.Normal;
            ProcessSpawnShoeGRP();
        }

        else if (UnityEngine.Random.Range(0f, maxTotalProbablity) > 40 && GameManager.playingTime > 10)
        {
            int rand = UnityEngine.Random.Range(1, 100);
            // Values 51..99 (49 of 99) give Banana; the rest give Thunder.
            if (rand > 50)
            {
                bananaForce = CaculateBananaForce();
                Display.ShowBanana(-320f);
                style = BallStyle.Banana;
                // CancelInvoke drops all pending Invokes on this component, and Invoke finds its
                // target by name string.
                CancelInvoke();
                Invoke("ProcessSpawnSoccer", 1.5f);
                Invoke("ProcessSpawnPlayer", 1.5f);
            }
            else
            {
                kickForce = GetThunderKickForce();
                kickDirection = GetThunderKickDirection();
                Display.ShowThunder(-320f);
                style = BallStyle.Thunder;
                CancelInvoke();
                Invoke("ProcessSpawnSoccer", 1.5f);
                Invoke("ProcessSpawnPlayer", 1.5f);
            }
        }
        else
        {
            style = BallStyle.Normal;
            ProcessSpawnSoccer();
            ProcessSpawnPlayer();
        }
        // Stays false until ReduceLiveSoccer empties the list or Reset runs. During the 1.5 s
        // delay, this flag alone blocks a new round.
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
            // With fewer than 3 lives, 61..99 of 1..99 picks the extra-life ball, about 39%.
            if (UnityEngine.Random.Range(1, 100) > 60)
                SpawnSoccerWithEffect(soccerLife, effect);
            else
                SpawnSoccerWithEffect(soccerModel, effect);
        }
        else
            SpawnSoccerWithEffect(soccerModel, effect);
    }

    /// <summary>
    /// Reusable private method for spawning a soccer and effects
    /// </summary>
    private void SpawnSoccerWithEffect(GameObject soccerModel, GameObject soccerEffect)
    {
        GameObject gObj = Instantiate(soccerModel, spawnPoint.position, Quaternion.identity) as GameObject;
        Soccer sc = gObj.GetComponentInChildren<Soccer>();
        // ReduceLiveSoccer must receive this root object for the round to end.
        liveSoccers.Add(gObj);

        sc.BananaForce = bananaForce;
        sc.KickForce = kickForce;
        sc.KickDirection = kickDirection;
        sc.Style = style;

        // spawn effect
        if (soccerEffect != null)
        {
            GameObject gObjFX = Instantiate(soccerEffect, sc.transform.position, Quaternion.identity) as GameObject;
            gObjFX.GetComponent<ConstrainSimple>().target = sc.transform;
        }

        // Sound
        SoundManager.PlayWhitsleSound();
    }

    /// <summary>
    /// Process to spawn a player
    /// </summary>
    private void ProcessSpawnPlayer()
    {
        // One player prefab; each spawn overwrites the reference.
        livePlayer = Instantiate(player, spawnPoint.position, Quaternion.identity) as GameObject;
    }

    /// <summary>
    /// The process to spawn the GRP ball
    /// </summary>
    private void ProcessSpawnShoeGRP()
    {
        GameObject effect = effects[(int)DataManager.effect];

        ProcessSpawnPlayer();
        SpawnSoccerWithEffect(soccerStatic, effect);
        SpawnSoccerWithEffect(soccerShoe, effect);
    }

    /// <summary>
    /// Remove the ball when it disable on the game.
    /// </summary>
    public static void ReduceLiveSoccer(GameObject s)
    {
        // The next round is allowed only once the last tracked ball is removed.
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
        // Spawns still queued by a Banana or Thunder round are dropped, so none reach the new game.
        foreach (SoccerManagerArcade_Old manager in FindObjectsOfType(typeof(SoccerManagerArcade_Old)))
        {
            manager.CancelInvoke();
        }
        Destroy(livePlayer);
        DestroyAllSoccer();
    }

    /// <summary>
    /// Destroy all the Ball before reset the game
    /// </summary>
    private static void DestroyAllSoccer()
    {
        // Only active objects tagged "Soccer" are destroyed here.
        GameObject[] balls = GameObject.FindGameObjectsWithTag("Soccer");
        foreach (GameObject ball in balls)
        {
            Destroy(ball);
        }
    }

    /// <summary>
    /// The calculation the banana ball force
    /// </summary>
    private float CaculateBananaForce()
    {
        // The ceiling is 2 until 90 s and 4 at 210 s; at 150 s it is 3.
        float maxBForce = Mathf.Lerp(2f, 4f, (GameManager.playingTime - 90f) / 120f);

        float bforce = UnityEngine.Random.Range(2f, maxBForce);
        // Values 51..99 (49 of 99) give +1; 1..50 give -1.
        int sign = UnityEngine.Random.Range(1, 100) > 50 ? 1 : -1;
        print("Banana Force = " + bforce * sign);

        return bforce * sign;
    }

    /// <summary>
    /// Calculation of the force of normal ball
    /// </summary>
    private float GetKickForce()
    {
        // Goes from 700 to 1000 by 300 s. At 150 s the ceiling is 850, so the force is 800..850.
        float maxLevelForce = Mathf.Lerp(700f, 1000f, GameManager.playingTime / 300f);
        float result = UnityEngine.Random.Range(maxLevelForce - 50, maxLevelForce);
        print(result);
        return result;
    }

    /// <summary>
    /// The calculation for the thunder ball force
    /// </summary>
    private float GetThunderKickForce()
    {
        // 1000 until 240 s and 1200 at 390 s, rolled within 20 below.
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
        // The Lerp ends are equal, so the width is always AutoAdjust.Xmax.
        float goalMaxX = Mathf.Lerp(AutoAdjust.Xmax, AutoAdjust.Xmax, GameManager.playingTime / 60);
        // The highest aim drops from 5 to 2.6 by 900 s.
        float goalMaxY = Mathf.Lerp(5f, 2.6f, GameManager.playingTime / 900f);

        Vector3 dir = new Vector3(UnityEngine.Random.Range(-goalMaxX, goalMaxX), UnityEngine.Random.Range(0, goalMaxY), 0);
        return Vector3.Normalize(dir - spawnPoint.position);
    }

    /// <summary>
    /// The calculation of the thunder ball direction
    /// </summary>
    private Vector3 GetThunderKickDirection()
    {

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
        Instantiate(target, position, Quaternion.identity);
    }
}
