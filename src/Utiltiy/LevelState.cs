/*
 * Keeps game-wide level progress in statics: the current level number that PlayerMovement branches
 * on, a cleared flag, a failure counter and whether the guide arrow should show. Accessor methods
 * wrap the private flag and counter, so callers set and read them through named calls.
 */
using UnityEngine;

namespace Utiltiy
{
    public static class LevelState
    {
        private static bool level;
        /// <summary>
        /// Counts failures until resetfailCounter sets it back to zero; it is never decremented.
        /// </summary>
        private static int failCounter;

        public static bool bike;
        public static bool vehicle;
        public static int CurrentLevel;
        /// <summary>
        /// Public and also wrapped by isArrowNeeded, so it can be changed either way; starts true.
        /// </summary>
        public static bool needarrow = true;
        public static Vector3 pointer;
        public static void MakelevelCleared()
        {
            level = true;
        }
        public static void levelUncleared()
        {
            level = false;
        }
        public static bool levelCleared()
        {
            return level;
        }


        public static bool isArrowNeeded()
        {
            return needarrow;
        }

        public static void makeArrowNeeded()
        {
            needarrow = true;
        }

        public static void ArrowNotNeeded()
        {
            needarrow = false;
        }
        public static void increasefailCounter()
        {
            failCounter++;
        }
        public static int getfailCounter()
        {
            return failCounter;
        }
        public static void resetfailCounter()
        {
            failCounter = 0;
        }
    }
}
