/*
 * Spawns traps onto ninjas and keeps a list of them. SpawnTrap picks a random type, then chooses
 * the serialized left or right ninja that matches the passed ninja's position. It instantiates the
 * prefab as that ninja's child with a per-type local offset and rotation, adds it to activeTraps,
 * assigns it to the ninja's Trap and sets it to Spawning so Trap.Update takes over.
 * DestroyActiveTraps ends traps by setting them to Dead, which Trap.Update acts on.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrapManager : MonoBehaviour
{
    // ENUMS ----------------------------------------
    public enum TrapState { Spawning, Falling, Waiting, Attacking, Dead };
    public enum TrapType { None, FlowerPot, Rake };
    // STATIC VALUES --------------------------------

    public static string[] trapKeywords = { "1_Trap_FlowerPot", "2_Trap_Rake" };

    // END STATIC VALUES -------------------------------

    [Header("Managers")]
    [SerializeField] private GameLoop gameloop;

    [SerializeField]
    private Ninja ninjaRight;
    [SerializeField]
    private Ninja ninjaLeft;


    [Header("TrapPrefabs")]
    [SerializeField]
    private GameObject flowerPotTrapPrefab;

    [SerializeField]
    private GameObject rakeTrapPrefab;


    //trap information
    private Ninja currNinja;
    private GameObject currTrap;
    /// <summary>
    /// activeTraps grows in SpawnTrap and is pruned only in DestroyActiveTraps.
    /// </summary>
    public List<GameObject> activeTraps = new List<GameObject>();

    //trap timing 
    private float despawnTime_rake = 2.0f;
    private float despawnTime_flowerpot = 2.5f;


    //Trap Transforms
    Vector3 transform_FlowerPot = new Vector3(0.0f, 7.0f, 0.0f);

    Vector3 transformLeft_Rake = new Vector3(1.0f, 0.0f, 0.0f);
    Vector3 transformRight_Rake = new Vector3(-1.0f, 0.0f, 0.0f);


    //Trap Rotations
    public Vector3 TrapRakeRotation_Left = new Vector3(0, 90, 0);
    public Vector3 TrapRakeRotation_Right = new Vector3(0, 270, 0);

    Vector3 tempRotation = new Vector3(0, 0, 0);



    // FUNCTIONS --------------------------------------
    private TrapType ChoseTrapType()
    {
        // The int overload of Random.Range excludes its maximum, so this returns 0 or 1. A 1 gives
        // FlowerPot and a 0 gives Rake; None is never chosen.
        int trapType = Random.Range(0, 2);

        if (trapType == 1)
        {
            return TrapType.FlowerPot;
        }
        return TrapType.Rake;
    }

    public void SpawnTrap(Ninja ninja)
    {
        TrapType _currTrapSpawning = ChoseTrapType();

        // The passed ninja is used only for its Position. The trap is parented to the matching
        // serialized ninja, and if neither side matches, currNinja keeps its previous value.
        if (ninja.Position == Ninja.NinjaPosition.Left)
        {
            currNinja = ninjaLeft;
        }
        else if (ninja.Position == Ninja.NinjaPosition.Right)
        {
            currNinja = ninjaRight;
        }
        GameObject gameObj = ninja.gameObject;

        if (_currTrapSpawning == TrapType.FlowerPot)
        {
            // The trap is spawned at the origin and then parented, so localPosition puts the pot 7
            // units above the ninja.
            currTrap = Instantiate(flowerPotTrapPrefab, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); // instantiate object
            currTrap.transform.SetParent(currNinja.transform);
            currTrap.transform.localPosition = transform_FlowerPot;
        }
        else if (_currTrapSpawning == TrapType.Rake)
        {
            Vector3 temp = new Vector3(0.0f, 0.0f, 0.0f);
            // A rake sits 1 unit along x, toward positive x for the left ninja and negative x for
            // the right. It is turned 90 or 270 degrees about the y axis to match.
            if (currNinja.Position == Ninja.NinjaPosition.Left)
            {
                tempRotation = TrapRakeRotation_Left;
                temp = transformLeft_Rake;
            }
            else if (currNinja.Position == Ninja.NinjaPosition.Right)
            {
                tempRotation = TrapRakeRotation_Right;
                temp = transformRight_Rake;
            }
            currTrap = Instantiate(rakeTrapPrefab, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
            currTrap.transform.SetParent(currNinja.transform);
            currTrap.transform.localPosition = temp;
            currTrap.transform.localEulerAngles = tempRotation;
        }

        // Both branches always assign currTrap, because ChoseTrapType returns only FlowerPot or
        // Rake.
        if (currTrap != null)
        {
            activeTraps.Add(currTrap);
            // Both prefabs need a Trap component; otherwise trap is null and setting its state
            // throws.
            Trap trap = currTrap.GetComponent<Trap>();
            currNinja.Trap = trap;

            trap.State = TrapState.Spawning;
        }
    }

    /// <summary>
    /// Drops the traps that have already destroyed themselves, then marks each other trap Dead.
    /// Each trap destroys itself on its next Update.
    /// </summary>
    public void DestroyActiveTraps()
    {
        activeTraps.RemoveAll(trap => trap == null);
        if (activeTraps.Count != 0)
        {
            // Setting Dead does not remove a trap from the list; it drops out on a later call,
            // once its own Update has destroyed it.
            for (int x = 0; x < activeTraps.Count; x++)
            {    // Update the state machine 
                Trap trap = activeTraps[x].GetComponent<Trap>();
                trap.State = TrapState.Dead; // Loop through current list of traps, and moves on + destory 
            }
        }
    }


}
