/*
 * Unity asset holding the import options for a Tiled map. It keeps per-layer choices for tile
 * layers and object layers, the map file name, the pixels-per-unit scale and the MapToTag mode,
 * with each field serialized so it can be edited and saved in the editor.
 */
using System;
using UnityEngine;

namespace RenraRen.Unity.UTiled
{
    [Serializable]
    public class UTiledImportSettings : ScriptableObject
    {
        [SerializeField]
        public UTiledTileLayerSetting[] TileLayerSettings;

        [SerializeField]
        public UTiledObjectLayerSetting[] ObjectLayerSettings;

        [SerializeField]
        public string MapFilename;

        [SerializeField]
        public int PixelsPerUnit;

        [SerializeField]
        public MapToTag MapToTag;
    }

    [Serializable]
    public class UTiledTileLayerSetting
    {
        [SerializeField]
        public string LayerName;
        
        [SerializeField]
        public bool GenerateRenderMesh;
        
        [SerializeField]
        public bool ImportLayer;
        
        [SerializeField]
        public bool GenerateTileProps;
    }

    [Serializable]
    public class UTiledObjectLayerSetting
    {
        [SerializeField]
        public string LayerName;

        [SerializeField]
        public bool ImportLayer;
    }

}
