/*
 * Serializable pair of bounds whose implicit float conversion draws a new Random.Range value
 * between them on every conversion.
 */
using UnityEngine;
using System;

[Serializable]
public class FloatRange
{
    public float RangeStart;
    public float RangeEnd;

    private float GetRandomValue()
    {
        return UnityEngine.Random.Range(RangeStart, RangeEnd);
    }

    public static implicit operator float(FloatRange d)
    {
        return d.GetRandomValue();
    }
}
