/*
 * Inspector property attribute holding MinLimit and MaxLimit for a FloatRange field.
 */
using UnityEngine;

public class FloatRangeAttribute : PropertyAttribute
{
    public float MinLimit;
    public float MaxLimit;

    public FloatRangeAttribute(float minLimit, float maxLimit)
    {
        this.MinLimit = minLimit;
        this.MaxLimit = maxLimit;
    }
}
