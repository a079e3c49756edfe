/*
 * Static hooks for game events such as kills, ranks, medals, mission results and finishing the
 * game. Every method here, including Main, has an empty body, so calls from gameplay code have no
 * effect and return nothing.
 */
using UnityEngine;

[System.Serializable]
public class Achivements : MonoBehaviour
{
    public static void AchivementThingDone(MenuChoice MenuChoiceChosen)
    {
    }
    public static void DogfightingKilledAllEnemies()
    {
    }

    public static void ShotAllStrafingTargets()
    {
    }

    public static void ShotAllBombingPlanes()
    {
    }

    public static void BombTruck()
    {
    }

    public static void IncreacedRank(int RankNow)
    {
    }

    public static void GotMeda(int MedalGot)
    {
    }

    public static void ShotDownLanded()
    {
    }

    public static void CompletedGame(int MinimumDifficulty, int TotalDeaths)
    {
    }

    public static void GotKills(int CurrentKills)
    {
    }

    public static void PlanesShotInSingleMission(int PlanesShot)
    {
    }

    public static void SayHiToZenravia()
    {
    }
    public virtual void Main()
    {
    }
}
