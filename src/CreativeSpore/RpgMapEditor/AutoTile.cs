/*
 * Holds one map tile's tileset indices, type, grid position and layer, plus the indices and part
 * types of its sub-parts.
 */
using UnityEngine;
using System;

namespace CreativeSpore.RpgMapEditor
{
    public class AutoTile
    {
        public int TilesetIdx;
        public int MappedIdx;
        public int Id = -1;
        public eTileType Type;
        public int TileX;
        public int TileY;
        public int Layer;

        //if it is a pack of tiles (for example a water tile animation)
        public int TilePartsLength;
        public int[] TilePartsIdx;
        public eTilePartType[] TilePartsType;

        public AutoTile()
        {

        }

        public bool IsWaterTile()
        {
            // Id -1 marks an unset tile, so only a set tile of animated type counts as water.
            return Id != -1 && Type == eTileType.ANIMATED;
        }
    }
}
