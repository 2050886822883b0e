/*
 * Exposes inspector-assigned audio sources through static Play methods, so any script can trigger
 * a sound without holding a reference. Awake copies each instance field into its static twin, so
 * an instance must have woken before any Play call. Most Play methods stop a source that is
 * already playing and start it again from the beginning. The kick-out sound is the exception: a
 * call is ignored while it plays.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource kickSound;
    public AudioSource kickShoeSound;
    public AudioSource hitGlove;
    public AudioSource holdSound;
    public AudioSource booSound;
    public AudioSource cheerSound;
    public AudioSource whitsleSound;
    public AudioSource buySuccessfulSound;
    public AudioSource getCoinsSound;
    public AudioSource notEnoughCoinsSound;
    public AudioSource hitGoalpostSound;
    public AudioSource kickoutSound;
    public AudioSource sloganHoldSound;
    public AudioSource sloganBlockSound;

    /// <summary>
    /// The static mirrors are shared by all instances; each Awake overwrites them, so the last
    /// instance to wake wins.
    /// </summary>
    static AudioSource KickSound;
    static AudioSource KickShoeSound;
    static AudioSource HitGlove;
    static AudioSource HoldSound;
    static AudioSource BooSound;
    static AudioSource CheerSound;
    static AudioSource WhitsleSound;
    static AudioSource BuySuccessfulSound;
    static AudioSource GetCoinsSound;
    static AudioSource NotEnoughCoinsSound;
    static AudioSource HitGoalpostSound;
    static AudioSource KickoutSound;
    static AudioSource SloganHoldSound;
    static AudioSource SloganBlockSound;
    /// <summary>
    /// Unity runs the Awake of scene objects before their Start, so the sources are in place for
    /// scene scripts that play sounds from Start onward.
    /// </summary>
    void Awake()
    {
        KickSound = kickSound;
        KickShoeSound = kickShoeSound;
        HitGlove = hitGlove;
        HoldSound = holdSound;
        BooSound = booSound;
        CheerSound = cheerSound;
        WhitsleSound = whitsleSound;
        BuySuccessfulSound = buySuccessfulSound;
        GetCoinsSound = getCoinsSound;
        NotEnoughCoinsSound = notEnoughCoinsSound;
        HitGoalpostSound = hitGoalpostSound;
        KickoutSound = kickoutSound;
        SloganHoldSound = sloganHoldSound;
        SloganBlockSound = sloganBlockSound;
    }

    #region Static Func

    public static void PlayKickSound()
    {
        // The first seven sources are used without a null check, so each must be assigned in the
        // inspector.
        if (KickSound.isPlaying)
        {
            KickSound.Stop();
        }
        KickSound.Play();
    }

    public static void PlayKickShoeSound()
    {
        if (KickShoeSound.isPlaying)
        {
            KickShoeSound.Stop();
        }
        KickShoeSound.Play();
    }

    public static void PlayHitGlove()
    {
        if (HitGlove.isPlaying)
        {
            HitGlove.Stop();
        }
        HitGlove.Play();
    }

    public static void PlayHoldSound()
    {
        if (HoldSound.isPlaying)
        {
            HoldSound.Stop();
        }
        HoldSound.Play();
    }

    public static void PlayBooSound()
    {
        if (BooSound.isPlaying)
        {
            BooSound.Stop();
        }
        BooSound.Play();
    }

    public static void PlayCheerSound()
    {
        if (CheerSound.isPlaying)
        {
            CheerSound.Stop();
        }
        CheerSound.Play();
    }

    public static void PlayWhitsleSound()
    {
        if (WhitsleSound.isPlaying)
        {
            WhitsleSound.Stop();
        }
        WhitsleSound.Play();
    }

    public static void PlayBuySuccessfulSound()
    {
        // From here on, Unity's object-to-bool conversion guards the Stop call, so Stop is skipped
        // when the field is unassigned or destroyed.
        if (BuySuccessfulSound && BuySuccessfulSound.isPlaying)
        {
            BuySuccessfulSound.Stop();
        }
        BuySuccessfulSound.Play();
    }

    public static void PlayGetCoinsSound()
    {
        if (GetCoinsSound && GetCoinsSound.isPlaying)
        {
            GetCoinsSound.Stop();
        }
        GetCoinsSound.Play();
    }

    public static void PlayNotEnoughCoinsSound()
    {
        if (NotEnoughCoinsSound && NotEnoughCoinsSound.isPlaying)
        {
            NotEnoughCoinsSound.Stop();
        }
        NotEnoughCoinsSound.Play();
    }

    public static void PlayHitGoalpostSound()
    {
        if (HitGoalpostSound && HitGoalpostSound.isPlaying)
        {
            HitGoalpostSound.Stop();
        }
        HitGoalpostSound.Play();
    }

    public static void PlayKickoutSound()
    {
        // Unlike the others, this never restarts: a call while the sound plays does nothing, so
        // repeated kick-outs do not cut it short.
        if (KickoutSound && !KickoutSound.isPlaying)
        {
            KickoutSound.Play();
        }
    }

    /// <summary>
    /// Soccer's catch handlers play this when they show a catch slogan.
    /// </summary>
    public static void PlaySloganHoldSound()
    {
        if (SloganHoldSound && SloganHoldSound.isPlaying)
        {
            SloganHoldSound.Stop();
        }
        SloganHoldSound.Play();
    }

    /// <summary>
    /// Soccer.AddCoin2 plays this with a block slogan.
    /// </summary>
    public static void PlaySloganBlockSound()
    {
        if (SloganBlockSound && SloganBlockSound.isPlaying)
        {
            SloganBlockSound.Stop();
        }
        SloganBlockSound.Play();
    }
    #endregion
}
