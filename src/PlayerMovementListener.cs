using UnityEngine;

/// <summary>
/// What an action spot (pickItem) tells the player: where to stand and face, the item to pick up, where to
/// place it, and where to throw the extinguisher's particles. PlayerMovement receives it.
/// </summary>
public interface PlayerMovementListener
{
    void PlayerPosition(Vector3 position);
    void PlayerRotation(Quaternion rotation);
    void ItemToPickUp(GameObject item, int Animation);
    void PlaceItem(Vector3 position, int Animation);
    void ThrowParticles(GameObject parent, Vector3 position, int Animation);
}
