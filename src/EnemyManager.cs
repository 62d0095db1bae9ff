/*
 * Holds one current enemy GameObject, a punch counter and an instance flag in static fields.
 * Because they are static, the values outlive scene loads until they are cleared or overwritten.
 */
using UnityEngine;

public static class EnemyManager
{
    private static bool existInstance;
    public static int PunchCounter;
    private static GameObject mEnemy = null;
    public static void setEnemy(GameObject enemy)
    {
        mEnemy = enemy;
    }
    public static GameObject getEnemy()
    {
        return mEnemy;
    }
    public static void removeEnemy()
    {
        mEnemy = null;
    }
    public static void makeInstance()
    {
        existInstance = true;
    }
    public static void removeInstance()
    {
        existInstance = false;
    }
    public static bool isInstanceExits()
    {
        return existInstance;
    }

}
