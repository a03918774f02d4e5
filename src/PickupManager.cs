/*
 * Pickups are instantiated from Resources prefabs and kept in a list. Each Update destroys every
 * pickup whose state is Dead and decrements the live count for its type.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns and tracks pickups; liveCounts holds live counts indexed by PickupType (0 XP, 1 Coin).
/// </summary>
public class PickupManager : ManagerBase<PickupManager> {
  private List<Pickupable> pickupables;
  private string[] resourceNames = { "XPPrefab", "CoinPrefab" };
  public Vector2 xBounds;
  private Vector3 offset = new Vector3(0f, 0f, 0.5f);
  private int[] liveCounts = new int[2];

  private void Start() {
    pickupables = new List<Pickupable>();
  }

  public void OnHit(Vector3 p_vPos, string p_strSpawnerID) {
    // With integer arguments Random.Range excludes the maximum, so each hit spawns 0 to 3 coins.
    int coinCount = UnityEngine.Random.Range(0, 4);
    for (int i = 0; i < coinCount; i++) {
      Spawn(Pickupable.PickupType.Coin, p_vPos, p_strSpawnerID);
    }
  }

  public void Spawn(Pickupable.PickupType p_eType, Vector3 p_vPos, string p_strSpawnerID) {
    // resourceNames is indexed by the enum value, so its order must match PickupType. The prefab
    // must carry a Pickupable component.
    GameObject o = (GameObject)Object.Instantiate(Resources.Load(resourceNames[(int)p_eType], typeof(GameObject)));
    Pickupable pickupable = o.GetComponent<Pickupable>();
    pickupables.Add(pickupable);
    // Starts half a unit forward on z from the hit point, with a 3-second waiting time.
    pickupable.Launch(p_vPos + offset, 3, p_strSpawnerID);
    liveCounts[(int)p_eType] += 1;
  }

  private void Update() {
    // remove any dead ones
    for (int i = pickupables.Count - 1; i >= 0; i--) {
      // Walking the list backwards keeps the indices still to visit valid after Remove.
      if (pickupables[i].currState == Pickupable.State.Dead) {
        Pickupable pickupable = pickupables[i];
        pickupables.Remove(pickupable);
        liveCounts[(int)pickupable.type] -= 1;
        Destroy(pickupable.gameObject);
      }
    }    
  }

  public int CurrentNumberOfPickables() {
    return pickupables.Count;
  }

  public void ClearPickupables() {
    if (pickupables != null) {
      for (int i = pickupables.Count - 1; i >= 0; i--) {
        Pickupable pickupable = pickupables[i];
        pickupables.Remove(pickupable);
        Destroy(pickupable.gameObject);
      }
      // Both counts are zeroed outright because the list has been emptied. If Start has not run,
      // pickupables is null and nothing happens.
      liveCounts[0] = 0;
      liveCounts[1] = 0;
    }
  }

  public int NumAvailable(Pickupable.PickupType p_eType) {
    return liveCounts[(int)p_eType];
  }
}
