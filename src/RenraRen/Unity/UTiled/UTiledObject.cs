/*
 * Defines a serializable string name/value pair and the MapToTag choices that the import settings
 * hold.
 */
namespace RenraRen.Unity.UTiled
{
    using System;
    using UnityEngine;

    [Serializable]
    public class UTiledProperty
    {
        [SerializeField]
        public string Name;
        
        [SerializeField]
        public string Value;
    }

    public enum MapToTag
    {
        NoMapping,
        MapType,
        MapName,
    }
}
