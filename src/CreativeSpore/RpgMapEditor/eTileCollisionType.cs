/*
 * Enumerations used by the tile map editor: directional animation counts, layer kinds, the old
 * fixed tile layers, collision kinds, autotile part shapes and tile categories.
 */
namespace CreativeSpore.RpgMapEditor
{
    public enum eDirectionalAnimType
    {
        Single = 0,
        Two,
        Four,
        Eight,
    }
    //-----------------------
    public enum eLayerType
    {
        Ground = 0,
        Overlay,
        Objects,
        FogOfWar, // This last one is always hidden in the editor. 
    }
    //-----------------------
    [System.Obsolete("This has been deprecated after adding multiple layer support!")]
    public enum eTileLayer
    {
        GROUND = 0,
        GROUND_OVERLAY,
        OVERLAY
    }
    //-----------------------
    public enum eTileCollisionType
    {
        /// <summary>
        /// EMPTY is set below zero so that the real kinds run from 0 to 4, and _SIZE takes the
        /// value 5, their count.
        /// </summary>
        EMPTY = -1,
        PASSABLE = 0,
        BLOCK = 1,
        WALL = 2,
        FENCE = 3,
        OVERLAY = 4,
        _SIZE
    }
    //-----------------------
    public enum eTilePartType
    {
        INT_CORNER,
        EXT_CORNER,
        INTERIOR,
        H_SIDE,
        V_SIDE,
    }
    //-----------------------
    public enum eTileType
    {
        ANIMATED,
        GROUND,
        BUILDINGS,
        WALLS,
        NORMAL,
        OBJECTS,
    }
}
