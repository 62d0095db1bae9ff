using UnityEngine;

/// <summary>
/// Holds the dogs that chasing characters switch to in waypoint_to_chase_norma.
/// </summary>
public class dogsactive : MonoBehaviour
{
    public GameObject germanshepherds;
}
