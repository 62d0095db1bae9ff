/*
 * Holds static tallies of cars, hits, people and animals, a player-death flag, and name strings,
 * reachable without any instance.
 */
using System.Collections.Generic;
using UnityEngine;

public static class LevelObjectsController
{
    #region Public
    public static bool isPlayerDead = false;

    public static int mCars = 0;
    public static int mHits = 0;
    public static int mPeople = 0;
    public static int mAnimals = 0;
    public static string mName = string.Empty;
    public static List<string> Names = new List<string>();
    #endregion
}
