/*
 * Marker attribute taking a type argument that its constructor discards.
 */
using System;
using UnityEngine;

public sealed class MonoPInvokeCallbackAttribute :  Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) { }
}
