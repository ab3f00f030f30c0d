/*
 * Lists type tags for a binary JSON encoding, with fixed values one through seven.
 */
using System;
using UnityEngine;

namespace SimpleJSON
{
    public enum JSONBinaryTag : int
    {
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7,
    }

}
