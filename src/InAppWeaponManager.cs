/*
 * Toggles the player between armed and unarmed each time SwitchWeapon is called. gameplay.count (0
 * to 3) picks one of four weapon sets, each with its own clip array and weapon object. An arm
 * coroutine plays a named Animator state, waits, writes the set's clips into
 * AttackTriggerC.attackCombo and shows the weapon. An unarm coroutine plays a state, waits, hides
 * that set's weapon and writes UnArmedAnim into the combo instead. Armed and UnArm fetch
 * attackTrigger from Player before starting a coroutine, and every coroutine depends on that field
 * being set.
 */
using System.Collections;
using UnityEngine;

public class InAppWeaponManager : MonoBehaviour
{
    private enum WeaponState
    {
        UNARMED,
        ARMED
    };

    [Header("Weapon related Animations")]
    public AnimationClip[] FCAnim, SCAnim, TCAnim, FRCAnim;
    public AnimationClip[] UnArmedAnim;

    [Header("Player")]
    public GameObject Player;
    private AttackTriggerC attackTrigger;

    [Header("Weapons")]
    public GameObject FCWeapon, SCWeapon, TCWeapon, FRCWeapon;

    /// <summary>
    /// Static, so every instance of this component reads and writes one shared state.
    /// </summary>
    private static WeaponState weaponState;

    private void Awake()
    {
        // This runs in each instance's Awake, so a newly woken copy sets the shared state back to
        // UNARMED.
        weaponState = WeaponState.UNARMED;
    }

    /// <summary>
    /// The set to put away is chosen from the current count, not from the set that was armed. The
    /// count must stay the same between arming and unarming for the shown weapon to be hidden.
    /// </summary>
    private void UnArm()
    {
        attackTrigger = Player.GetComponent<AttackTriggerC>();

        // A count outside 0 to 3 starts no coroutine, yet SwitchWeapon still flips the state.
        if (gameplay.count == 0)
        {
            StartCoroutine(UnArmFC());
        }
        else if (gameplay.count == 1)
        {
            StartCoroutine(UnArmSC());
        }
        else if (gameplay.count == 2)
        {
            StartCoroutine(UnArmTC());
        }
        else if (gameplay.count == 3)
        {
            StartCoroutine(UnArmFRC());
        }
    }

    private void Armed()
    {
        attackTrigger = Player.GetComponent<AttackTriggerC>();

        // Same dispatch as UnArm: 0 to FC, 1 to SC, 2 to TC, 3 to FRC.
        if (gameplay.count == 0)
        {
            StartCoroutine(ArmFC());
        }
        else if (gameplay.count == 1)
        {
            StartCoroutine(ArmSC());
        }
        else if (gameplay.count == 2)
        {
            StartCoroutine(ArmTC());
        }
        else if (gameplay.count == 3)
        {
            StartCoroutine(ArmFRC());
        }
    }

    /// <summary>
    /// The state flips at once, while the clip swap and weapon visibility finish 0.8 s (or 0.4 s)
    /// later in the coroutine; a second call inside that window stops the first coroutine.
    /// </summary>
    public void SwitchWeapon()
    {
        StopAllCoroutines();
        if (weaponState.Equals(WeaponState.UNARMED))
        {
            Armed();

            weaponState = WeaponState.ARMED;
        }
        else if (weaponState.Equals(WeaponState.ARMED))
        {
            UnArm();

            weaponState = WeaponState.UNARMED;
        }
    }

    IEnumerator ArmFC()
    {
        // Play jumps straight to the named Animator state; the 0.8 s wait lets it run before the
        // combo changes and the weapon appears.
        Player.GetComponent<Animator>().Play("PutWeapon");
        yield return new WaitForSeconds(.8f);

        // Fills every combo slot by cycling through the stage clips. With 3 clips and 5 slots the
        // order is 0,1,2,0,1: the reset branch writes clip 0 and moves j on to 1. An empty clip
        // array leaves the combo unchanged.
        int j = 0;
        int animlength = FCAnim.Length;

        // j walks the clip array while a walks the combo slots, so the combo keeps its own length.
        for (int a = 0; a < attackTrigger.attackCombo.Length; a++)
        {
            if (j < animlength)
            {
                attackTrigger.attackCombo[a] = FCAnim[j];
                j++;
            }
            else if (j == animlength)
            {
                j = 0;
                attackTrigger.attackCombo[a] = FCAnim[j];
                j++;
            }
        }

        // The weapon appears only after the combo has been filled, at the end of the wait.
        FCWeapon.SetActive(true);
    }

    /// <summary>
    /// Same steps as ArmFC, using the SC clips and weapon.
    /// </summary>
    IEnumerator ArmSC()
    {
        Player.GetComponent<Animator>().Play("PutWeapon");
        yield return new WaitForSeconds(.8f);

        int j = 0;
        int animlength = SCAnim.Length;

        for (int a = 0; a < attackTrigger.attackCombo.Length; a++)
        {
            if (j < animlength)
            {
                attackTrigger.attackCombo[a] = SCAnim[j];
                j++;
            }
            else if (j == animlength)
            {
                j = 0;
                attackTrigger.attackCombo[a] = SCAnim[j];
                j++;
            }
        }

        SCWeapon.SetActive(true);
    }

    IEnumerator ArmTC()
    {
        // The third and fourth sets play "ThrowAway_RH" instead of "PutWeapon"; the wait stays 0.8
        // s.
        Player.GetComponent<Animator>().Play("ThrowAway_RH");
        yield return new WaitForSeconds(.8f);

        int j = 0;
        int animlength = TCAnim.Length;

        for (int a = 0; a < attackTrigger.attackCombo.Length; a++)
        {
            if (j < animlength)
            {
                attackTrigger.attackCombo[a] = TCAnim[j];
                j++;
            }
            else if (j == animlength)
            {
                j = 0;
                attackTrigger.attackCombo[a] = TCAnim[j];
                j++;
            }
        }

        TCWeapon.SetActive(true);
    }

    IEnumerator ArmFRC()
    {
        // Same steps as ArmTC, using the FRC clips and weapon.
        Player.GetComponent<Animator>().Play("ThrowAway_RH");
        yield return new WaitForSeconds(.8f);

        int j = 0;
        int animlength = FRCAnim.Length;

        for (int a = 0; a < attackTrigger.attackCombo.Length; a++)
        {
            if (j < animlength)
            {
                attackTrigger.attackCombo[a] = FRCAnim[j];
                j++;
            }
            else if (j == animlength)
            {
                j = 0;
                attackTrigger.attackCombo[a] = FRCAnim[j];
                j++;
            }
        }

        FRCWeapon.SetActive(true);
    }

    // Below is the Unarm sections

    IEnumerator UnArmFC()
    {
        // Unarming hides the weapon first and then refills the combo from UnArmedAnim with the
        // same cycling; for example, 2 clips in 3 slots give 0,1,0.
        Player.GetComponent<Animator>().Play("PutWeapon");
        yield return new WaitForSeconds(.8f);
        FCWeapon.SetActive(false);

        int j = 0;
        int animlength = UnArmedAnim.Length;

        for (int a = 0; a < attackTrigger.attackCombo.Length; a++)
        {
            if (j < animlength)
            {
                attackTrigger.attackCombo[a] = UnArmedAnim[j];
                j++;
            }
            else if (j == animlength)
            {
                j = 0;
                attackTrigger.attackCombo[a] = UnArmedAnim[j];
                j++;
            }
        }
    }

    IEnumerator UnArmSC()
    {
        Player.GetComponent<Animator>().Play("PutWeapon");
        yield return new WaitForSeconds(.8f);
        SCWeapon.SetActive(false);

        int j = 0;
        int animlength = UnArmedAnim.Length;

        for (int a = 0; a < attackTrigger.attackCombo.Length; a++)
        {
            if (j < animlength)
            {
                attackTrigger.attackCombo[a] = UnArmedAnim[j];
                j++;
            }
            else if (j == animlength)
            {
                j = 0;
                attackTrigger.attackCombo[a] = UnArmedAnim[j];
                j++;
            }
        }
    }

    IEnumerator UnArmTC()
    {
        Player.GetComponent<Animator>().Play("ThrowAway_RH");
        // The throw-style sets wait only 0.4 s before hiding the weapon, against 0.8 s for the
        // first two.
        yield return new WaitForSeconds(.4f);
        TCWeapon.SetActive(false);

        int j = 0;
        int animlength = UnArmedAnim.Length;

        for (int a = 0; a < attackTrigger.attackCombo.Length; a++)
        {
            if (j < animlength)
            {
                attackTrigger.attackCombo[a] = UnArmedAnim[j];
                j++;
            }
            else if (j == animlength)
            {
                j = 0;
                attackTrigger.attackCombo[a] = UnArmedAnim[j];
                j++;
            }
        }
    }

    IEnumerator UnArmFRC()
    {
        // Same as UnArmTC, for the fourth set.
        Player.GetComponent<Animator>().Play("ThrowAway_RH");
        yield return new WaitForSeconds(.4f);
        FRCWeapon.SetActive(false);

        int j = 0;
        int animlength = UnArmedAnim.Length;

        for (int a = 0; a < attackTrigger.attackCombo.Length; a++)
        {
            if (j < animlength)
            {
                attackTrigger.attackCombo[a] = UnArmedAnim[j];
                j++;
            }
            else if (j == animlength)
            {
                j = 0;
                attackTrigger.attackCombo[a] = UnArmedAnim[j];
                j++;
            }
        }
    }
}
