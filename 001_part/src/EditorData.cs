/*
 * Holds the editor's settings in static fields, so every part of the editor reads one shared copy,
 * and exposes several of them through instance properties that read and write those same fields.
 * Setting a property on any instance changes the global value, not a per-instance copy. The snap
 * grid is described by a block size and a block count on X and Z. Prefab folder paths, a sort
 * direction and a tactical camera position sit alongside it, and grid line endpoints and a swap
 * target are kept in fields marked NonSerialized.
 */
using UnityEngine;
using System.Collections.Generic;

public class EditorData
{
    // Actual values
    public static bool useMobilePrefabs = false;
    public static string mobilePath = "Assets/Mobile Prefabs/";
    public static string pcPath = "Assets/Prefabs/";
    public static bool snapX    = true;
    public static bool snapZ    = true;
    public static bool selectOnlySnapable = false;
    public static bool selectOnlySoldierNodes = false;
    public static bool showSnapLines = true;
    /// <summary>
    /// Size of one snap block on each axis, kept apart from the block counts below.
    /// </summary>
    public static float blockSizeX = 10.0f;
    public static float blockSizeZ = 10.0f;
    public static float blocksInX  = 100.0f;
    public static float blocksInZ  = 100.0f;
    public static bool selectNonSnapping = false;

    public static SortDirection sortDir = SortDirection.X_POS;
    
    /// <summary>
    /// The tactical camera starts 10 units up the Y axis, above the origin.
    /// </summary>
    public static Vector3 tacticalCamPosition = new Vector3( 0.0f, 10.0f, 0.0f );


    // Used to store the two positions for all lines.
    public struct Line
    {
        public Vector3 start;
        public Vector3 end;
    }
    /// <summary>
    /// Start and end points of grid lines along X and Z, marked NonSerialized so they are not
    /// written with the settings.
    /// </summary>
    [System.NonSerialized] public static List<Line> xLineList     = new List<Line>();
    [System.NonSerialized] public static List<Line> zLineList     = new List<Line>();


    // TEST Member values for swapping objects
    [System.NonSerialized] public static GameObject swapTarget = null;


    public enum SortDirection
    {
        X_POS,
        X_NEG,
        Y_POS,
        Y_NEG,
        Z_POS,
        Z_NEG
    }


    // Properties for easier saving
    public bool UseMobilePrefabs
    {
        get { return useMobilePrefabs; }
        set { useMobilePrefabs = value; }
    }

    public string MobilePath
    {
        get { return mobilePath; }
        set { mobilePath = value; }
    }

    public string PcPath
    {
        get { return pcPath; }
        set { pcPath = value; }
    }

    public bool  SnapX
    {
        get { return snapX; }
        set { snapX = value; }
    }

    public bool SnapZ
    {
        get { return snapZ; }
        set { snapZ = value; }
    }

    public bool SelectOnlySnapable
    {
        get { return selectOnlySnapable; }
        set { selectOnlySnapable = value; }
    }

    public float BlockSizeX
    {
        get { return blockSizeX; }
        set { blockSizeX = value; }
    }

    /// <summary>
    /// Despite its name, this reads and writes blockSizeZ, so a value saved through this property
    /// restores the Z block size.
    /// </summary>
    public float BlockSizeY
    {
        get { return blockSizeZ; }
        set { blockSizeZ = value; }
    }

    public float BlocksInX
    {
        get { return blocksInX; }
        set { blocksInX = value; }
    }

    public float BlocksInZ
    {
        get { return blocksInZ; }
        set { blocksInZ = value; }
    }

    public bool SelectNonSnapping
    {
        get { return selectNonSnapping; }
        set { selectNonSnapping = value; }
    }

    public SortDirection SortDir
    {
        get { return sortDir; }
        set { sortDir = value; }
    }

    public Vector3 TacticalCamPosition
    {
        get { return tacticalCamPosition; }
        set { tacticalCamPosition = value; }
    }
}
