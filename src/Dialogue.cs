/*
 * Serializable data holding a speaker name and the sentences, which are shown in order.
 */
using UnityEngine;

[System.Serializable]
public class Dialogue
{
    public string name;
    [TextArea]
    public string[] sentences;
}
