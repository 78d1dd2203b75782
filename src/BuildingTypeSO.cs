/*
 * Asset that pairs a building's prefab with the sprite shown on its button.
 */
using UnityEngine;

[CreateAssetMenu]
public class BuildingTypeSO : ScriptableObject
{
    public Transform prefab;
    public Sprite sprite;
}
