/*
 * Serializable link from a quick upgrade type to its sprite.
 */
using System;
using UnityEngine;

[Serializable]
public struct UpgradeSprite
{
    public QuickUpgradeType upgrade;
    public Sprite sprite;
}
