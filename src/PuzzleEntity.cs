/*
 * Serializable shape holding only a puzzle's total card count.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PuzzleEntity
{
    public int totalCards;
}
