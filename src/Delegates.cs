/*
 * Delegate signatures mapping assets, paths and GUIDs; ISpriteAggregator.Aggregate takes three of
 * them as parameters.
 */
using System;

public delegate string GetAssetPathDelegate(UnityEngine.Object asset);
public delegate string GUIDFromPathDelegate(string path);
public delegate UnityEngine.Object LoadAssetDelegate(string path, Type type);
public delegate string PathFromGUIDDelegate(string guid);
